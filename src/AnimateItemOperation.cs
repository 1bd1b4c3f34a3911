/*
 * Holds parameterless public methods that each apply one fixed change to the current level:
 * playing named Animator states, showing or hiding objects, reparenting, destroying, or setting
 * flags on LevelItemOperation.Instance and FloorOperation.Instance. Most reach the level through
 * parentObject, a LevelItemOperation taken from the first child of the scene object named
 * Panel-Level-All. They address its objects only by position in AllObjectList, so each method
 * depends on how that list is ordered in the active level. The success and defeat methods hand the
 * outcome to MainController.MainInstance, and the defeat path first checks level-specific
 * conditions.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class AnimateItemOperation : MonoBehaviour
{

    /// <summary>
    /// Cached in Start and looked up again by any method that finds it null. This covers calls made
    /// before Start and a level object that has since been destroyed, because Unity's null check
    /// treats a destroyed component as null.
    /// </summary>
    private LevelItemOperation parentObject;
    /// <summary>
    /// Only the first entry is read; it becomes the new parent in AnimateEventCome and
    /// AnimateNext1_14.
    /// </summary>
    [Header("需要用到的父物体")]
    public List<GameObject> MaybeNeedSomething = new List<GameObject>();

    [HideInInspector]
    public string Message=string.Empty;

    private void Start()
    {
        // Throws if no active object is named Panel-Level-All or if it has no children;
        // GetComponent gives null when the first child lacks LevelItemOperation, and the later
        // null checks then retry the lookup.
        parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
    }
    /// <summary>
    /// Calls NoSuperWeight on the floor singleton; AnimateNext1_22 is the counterpart that calls
    /// SuperWeight.
    /// </summary>
    public void AnimateNext0_22()
    {
        FloorOperation.Instance.NoSuperWeight();
    }

    public void AnimateNext1_22()
    {
        FloorOperation.Instance.SuperWeight();
    }

    public void AnimateNext2_22()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        // AllObjectList must hold at least 20 entries, otherwise the indexer throws
        // ArgumentOutOfRangeException.
        parentObject.AllObjectList[19].SetActive(true);
    }

    #region 主动判定进度(ActiveEventFailure)
    /// <summary>
    /// Calls NoSuperWeight before touching the doors. Slots 0 and 1 must each carry an Animator,
    /// because GetComponent returns null otherwise and the Play call would then throw.
    /// </summary>
    public void AnimateBigCloseDoor()
    {
        FloorOperation.Instance.NoSuperWeight();
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[0].GetComponent<Animator>().Play("bigdoorleft_close");
        parentObject.AllObjectList[1].GetComponent<Animator>().Play("bigdoorright_close");
    }

    /// <summary>
    /// Same shape as AnimateBigCloseDoor but with the doorleft_close and doorright_close states;
    /// AnimateEventDefeat reuses it, and AnimateNext2_14 plays the same two states directly.
    /// </summary>
    public void Animateclosedoor()
    {
        FloorOperation.Instance.NoSuperWeight();
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[0].GetComponent<Animator>().Play("doorleft_close");
        parentObject.AllObjectList[1].GetComponent<Animator>().Play("doorright_close");
    }

    //-------------------------------------------------------------通用------------------------------------------------------------------
    public void AnimateEventSuccess()
    {
        //设置成功
        MainController.MainInstance.GameResultIdea(true);
    }
    /// <summary>
    /// Chooses one of three outcomes from LevelItemOperation.Instance. With IndexNum 16 and
    /// condition16_0 set, it closes the doors and reports no result. With IndexNum 22,
    /// condition22_0 set and condition22_1 clear, it opens level panel 2. Anything else reports
    /// failure through GameResultIdea(false); for example, IndexNum 22 with both conditions set
    /// skips the second branch and fails.
    /// </summary>
    public void AnimateEventDefeat()
    {

        var index = LevelItemOperation.Instance.IndexNum;
        if (index == 16 && LevelItemOperation.Instance.condition16_0)
        {
            Animateclosedoor();
        }
        else if (index == 22 && !LevelItemOperation.Instance.condition22_1 && LevelItemOperation.Instance.condition22_0)
        {
            MainController.MainInstance.ShowLevelPanel(2);
        }
        else
            MainController.MainInstance.GameResultIdea(false);
    }
    #endregion

    #region 被动判定进度(PassiveEventFailure)
    /// <summary>
    /// Starts the three come states on slots 2, 3 and 4 in the same call; AnimateNext1_14 later
    /// hides these same slots.
    /// </summary>
    public void AnimateNext0_14()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[2].GetComponent<Animator>().Play("self_come");
        parentObject.AllObjectList[3].GetComponent<Animator>().Play("monkey_come");
        parentObject.AllObjectList[4].GetComponent<Animator>().Play("cleaner_come");

    }


    /// <summary>
    /// Returns early on an empty list. Otherwise it reparents this object under the first entry,
    /// keeping its world position because SetParent is called without a second argument.
    /// </summary>
    public void AnimateEventCome()
    {
        if (MaybeNeedSomething.Count == 0)
            return;
        transform.SetParent(MaybeNeedSomething[0].transform);
    }

    /// <summary>
    /// Needs at least one entry in MaybeNeedSomething and at least 15 in AllObjectList, or the
    /// indexers throw. Slots 6 to 8 are shown and 2 to 4 hidden before any reparenting.
    /// </summary>
    public void AnimateNext1_14()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[6].SetActive(true);
        parentObject.AllObjectList[7].SetActive(true);
        parentObject.AllObjectList[8].SetActive(true);
        parentObject.AllObjectList[2].SetActive(false);
        parentObject.AllObjectList[3].SetActive(false);
        parentObject.AllObjectList[4].SetActive(false);

        // Each object goes first under slot 2 and then under MaybeNeedSomething[0]. With the
        // default worldPositionStays both moves keep its world position, and only the second
        // parent remains.
        parentObject.AllObjectList[5].transform.SetParent(parentObject.AllObjectList[2].transform);
        parentObject.AllObjectList[5].transform.SetParent(MaybeNeedSomething[0].transform);
        // Runs after slot 5 has its final parent and before slots 9 to 14 are moved.
        FloorOperation.Instance.SuperWeight();
        parentObject.AllObjectList[9].transform.SetParent(parentObject.AllObjectList[2].transform);
        parentObject.AllObjectList[9].transform.SetParent(MaybeNeedSomething[0].transform);
        parentObject.AllObjectList[10].transform.SetParent(parentObject.AllObjectList[2].transform);
        parentObject.AllObjectList[10].transform.SetParent(MaybeNeedSomething[0].transform);

        parentObject.AllObjectList[11].transform.SetParent(parentObject.AllObjectList[2].transform);
        parentObject.AllObjectList[11].transform.SetParent(MaybeNeedSomething[0].transform);
        parentObject.AllObjectList[12].transform.SetParent(parentObject.AllObjectList[2].transform);
        parentObject.AllObjectList[12].transform.SetParent(MaybeNeedSomething[0].transform);
        parentObject.AllObjectList[13].transform.SetParent(parentObject.AllObjectList[2].transform);
        parentObject.AllObjectList[13].transform.SetParent(MaybeNeedSomething[0].transform);
        parentObject.AllObjectList[14].transform.SetParent(parentObject.AllObjectList[2].transform);
        parentObject.AllObjectList[14].transform.SetParent(MaybeNeedSomething[0].transform);
        // Called last, once slots 5 and 9 to 14 all sit under MaybeNeedSomething[0].
        parentObject.FirstGame_0();
    }
    /// <summary>
    /// Closes the doors and calls FirstGame_5 before destroying this object. Destroy takes effect
    /// at the end of the frame, so the earlier calls finish first.
    /// </summary>
    public void AnimateNext2_14()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[0].GetComponent<Animator>().Play("doorleft_close");
        parentObject.AllObjectList[1].GetComponent<Animator>().Play("doorright_close");
        parentObject.FirstGame_5();
        Destroy(gameObject);
    }
    public void AnimateNext0_3()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[5].SetActive(true);
    }
    public void AnimateNext1_3()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[6].SetActive(true);
    }
    /// <summary>
    /// AnimateNext0_6, 0_9, 0_10 and 0_11 each hide slot 2 and show one other slot: 8, 9, 11 and 8
    /// respectively.
    /// </summary>
    public void AnimateNext0_6()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[2].SetActive(false);
        parentObject.AllObjectList[8].SetActive(true);
    }
    /// <summary>
    /// AnimateNext0_7 clears condition7_0 and AnimateNext1_7 sets it. Both write to the shared
    /// LevelItemOperation.Instance rather than parentObject, so they skip the lookup.
    /// </summary>
    public void AnimateNext0_7()
    {
        LevelItemOperation.Instance.condition7_0 = false;
    }
    public void AnimateNext1_7()
    {
        LevelItemOperation.Instance.condition7_0 = true;
    }
    public void AnimateNext2_7()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[4].SetActive(false);
        parentObject.AllObjectList[6].SetActive(true);
    }
    public void AnimateNext0_9()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[2].SetActive(false);
        parentObject.AllObjectList[9].SetActive(true);
    }
    public void AnimateNext0_10()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[2].SetActive(false);
        parentObject.AllObjectList[11].SetActive(true);
    }
    public void AnimateNext0_11()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[2].SetActive(false);
        parentObject.AllObjectList[8].SetActive(true);
    }
    /// <summary>
    /// AnimageNext0_13 only hides slot 6, while AnimageNext0_14 hides it and shows slots 11 and 12.
    /// </summary>
    public void AnimageNext0_13()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[6].SetActive(false);
    }
    public void AnimageNext0_14()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[6].SetActive(false);
        parentObject.AllObjectList[11].SetActive(true);
        parentObject.AllObjectList[12].SetActive(true);
    }
    public void AnimateNext0_16()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[3].GetComponent<Animator>().Play("staff_move");
        parentObject.AllObjectList[4].GetComponent<Animator>().Play("fashion_move");
        parentObject.AllObjectList[5].GetComponent<Animator>().Play("bigmom_move");
    }
    /// <summary>
    /// Plays staff_change on slot 4, then hides slot 2 and shows slot 3.
    /// </summary>
    public void AnimateNext0_17()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }

        parentObject.AllObjectList[4].GetComponent<Animator>().Play("staff_change");
        parentObject.AllObjectList[2].SetActive(false);
        parentObject.AllObjectList[3].SetActive(true);
    }
    public void AnimateNext1_17()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[8].SetActive(true);
        parentObject.AllObjectList[9].SetActive(true);

    }

    public void AnimateNext2_17()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[2].GetComponent<Animator>().Play("noface_move");
    }

    /// <summary>
    /// Shows slot 15, then schedules this object's own destruction, which takes effect at frame
    /// end.
    /// </summary>
    public void AnimateNext0_21()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[15].SetActive(true);
        Destroy(gameObject);
    }

    #endregion
    public void AnimateNext0_23()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[9].SetActive(false);
        parentObject.AllObjectList[3].SetActive(false);
        parentObject.AllObjectList[6].SetActive(true);
    }

    public void AnimateNext1_23()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[11].GetComponent<Animator>().Play("bug_move");
    }

    public void AnimateNext2_23()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        parentObject.AllObjectList[10].SetActive(false);
        parentObject.AllObjectList[2].SetActive(true);
    }
    /// <summary>
    /// AnimateNext129_24 through AnimateNext133_24 each destroy one entry, slots 3 to 7 in turn.
    /// The slot is not removed from AllObjectList, so the count and the other indexes stay the
    /// same, and the destroyed entry compares equal to null afterwards.
    /// </summary>
    public void AnimateNext129_24()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        Destroy(parentObject.AllObjectList[3]);
    }
    public void AnimateNext130_24()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        Destroy(parentObject.AllObjectList[4]);
    }

    public void AnimateNext131_24()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        Destroy(parentObject.AllObjectList[5]);

    }

    public void AnimateNext132_24()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        Destroy(parentObject.AllObjectList[6]);

    }

    public void AnimateNext133_24()
    {
        if (parentObject == null)
        {
            parentObject = GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
        Destroy(parentObject.AllObjectList[7]);

    }

    /// <summary>
    /// Shows ArrowsRight when isFront is set and ArrowsLeft otherwise; neither branch hides the
    /// other arrow.
    /// </summary>
    public void AnimateNextArrow_24()
    {
        if(LevelItemOperation.Instance.isFront)
        {
            LevelItemOperation.Instance.ArrowsRight.SetActive(true);
        }
        else
        {
            LevelItemOperation.Instance.ArrowsLeft.SetActive(true);
        }
    }
}
