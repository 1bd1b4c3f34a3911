using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level selector; locked until the level is reached.
/// </summary>
public class SelectLevelItem : MonoBehaviour
{
    [Header("关卡序号")]
    public int LevelNumber;

    private void OnEnable()
    {
        if (LevelNumber <= MainController.MainInstance.CurrentLevelNumber)
        {
            Unlock();
        }
    }

    /// <summary>
    /// 解锁
    /// </summary>
    public void Unlock()
    {
        GetComponent<Button>().interactable = true;
    }
}
