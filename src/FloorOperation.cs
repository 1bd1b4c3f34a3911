/*
 * Sets up a level's floor objects when the level starts. For level index 1 it picks one of two
 * layouts from the saved "GameFirst" value; for every other level it only turns on the object that
 * SuperWeight controls. Awake publishes the component through the static Instance. Start relies on
 * LevelItemOperation.Instance already being set. On the level-1 path it also needs this object's
 * parent to carry a LevelItemOperation whose AllObjectList holds at least fifteen entries.
 */
using UnityEngine;

public class FloorOperation : MonoBehaviour
{
    public static FloorOperation Instance;

    LevelItemOperation LevelItemOperation;


    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (LevelItemOperation.Instance.IndexNum == 1)
        {
            // The parent lookup happens only on the level-1 path, so the field stays unassigned
            // for other levels.
            LevelItemOperation = transform.parent.GetComponent<LevelItemOperation>();
            ///初始状态下显示关卡门没有被打开的状态
            if (PlayerPrefs.GetInt("GameFirst") == 0)
            {
                // A saved value of 0 takes this branch. MainController writes 0 when the key is
                // absent, so that case plays the door-opening animations and shows entries 2 to 4.
                NoSuperWeight();
                LevelItemOperation.AllObjectList[2].SetActive(true);
                LevelItemOperation.AllObjectList[3].SetActive(true);
                LevelItemOperation.AllObjectList[4].SetActive(true);
                LevelItemOperation.AllObjectList[0].GetComponent<Animator>().Play("doorleft_open");
                LevelItemOperation.AllObjectList[1].GetComponent<Animator>().Play("doorright_open");
                
            }
            else
            {
                // Any non-zero value starts the doors in their open idle poses and shows entries 5
                // to 8 and 14.
                LevelItemOperation.AllObjectList[0].GetComponent<Animator>().Play("doorleftopen_Idle");
                LevelItemOperation.AllObjectList[1].GetComponent<Animator>().Play("doorrightopen_Idle");
                LevelItemOperation.AllObjectList[5].SetActive(true);
                LevelItemOperation.AllObjectList[6].SetActive(true);
                LevelItemOperation.AllObjectList[7].SetActive(true);
                LevelItemOperation.AllObjectList[8].SetActive(true);
                LevelItemOperation.AllObjectList[14].SetActive(true);

                SuperWeight();
                
            }
            
        }
        else
        {
            SuperWeight();
        }
    }

    /// <summary>
    /// 胖子15
    /// </summary>
    public void SuperWeight()
    {
        // Child 24 of the second child. The path is positional, so reordering the hierarchy
        // changes which object gets toggled.
        transform.GetChild(1).GetChild(24).gameObject.SetActive(true);
    }

    /// <summary>
    /// 写小纸条 17
    /// </summary>
    public void NoSuperWeight()
    {
        // Hides the object that SuperWeight shows and turns on the first child under the same
        // parent instead.
        transform.GetChild(1).GetChild(24).gameObject.SetActive(false);
        transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
    }
}
