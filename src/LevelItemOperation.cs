using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The root of a level prefab: its number, the objects its animation callbacks use, and level state.
/// </summary>
public class LevelItemOperation : MonoBehaviour
{
    public static LevelItemOperation Instance;

    [Header("关卡序号")]
    public int IndexNum;
    [Header("关卡物体")]
    public List<GameObject> AllObjectList = new List<GameObject>();
    [Header("箭头")]
    public GameObject ArrowsLeft, ArrowsRight;

    [HideInInspector]
    public bool condition7_0, condition16_0, condition22_0, condition22_1, isFront;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 第一次游戏：显示之后进入关卡时才有的物体
    /// </summary>
    public void FirstGame_0()
    {
        AllObjectList[5].SetActive(true);
        AllObjectList[14].SetActive(true);
    }

    /// <summary>
    /// 第一次游戏结束，之后不再播放
    /// </summary>
    public void FirstGame_5()
    {
        PlayerPrefs.SetInt("GameFirst", 1);
    }
}
