/*
 * Publishes the most recently awakened instance through a static field and holds the level items
 * assigned to it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class LevelController : MonoBehaviour
{
    /// <summary>
    /// 关卡控制器
    /// </summary>
    public static LevelController LevelControllerInstance;
    public List<LevelItemOperation> LevelList = new List<LevelItemOperation>();

    void Awake()
    {
        LevelControllerInstance = this;
    }
}
