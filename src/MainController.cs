/*
 * Drives the game's screen flow from one scene-wide instance. It switches between the start,
 * level-select, level, result, hint, menu, gift and photo panels. It builds a level by cloning an
 * entry of LevelController's list under AllLevelPanel, and it freezes time while the menu or hint
 * panel is open. Progress lives in PlayerPrefs: "CurrentLevelNumber" is the highest unlocked
 * level, "GameHint<n>" counts the revealed hints of level n, and "photo<n>" marks defeat photos.
 * Level results arrive through GameResultIdea, which updates progress, plays the win or loss sound
 * and opens the result panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so a later Awake of another MainController would replace it.
    /// </summary>
    public static MainController MainInstance;

    public GameObject ProjectInitPanel;
    public GameObject SelectLevelPanel;
    public GameObject SelectLevelParent;
    public GameObject AllLevelPanel;
    public GameObject GameResultPanel;
    public GameObject GameHintPanel;
    public GameObject DefeatMessageImage;
    public GameObject GameOperationPanel;
    public GameObject GiveGoodsPanel;
    public GameObject GiveGoodsPhoto;
    public GameObject ViewAdaptPanel;
    public GameObject PhotoShowPanel;

    /// <summary>
    /// Not assigned in this class. GameGiveGoodsPanelShow uses it as a Resources sprite path.
    /// </summary>
    public static string GiveGoodsName;
    /// <summary>
    /// Hint text slots. GameHintShow writes indices 0 to 2, so the list needs at least three
    /// entries.
    /// </summary>
    public List<Text> HindMessageList = new List<Text>();
    /// <summary>
    /// Indices used here: 4 starts in Awake and on level selection, 6 plays on each level
    /// selection, 2 plays on a win and 3 on a loss. At least seven sources are therefore expected.
    /// </summary>
    public List<AudioSource> AudiosList = new List<AudioSource>();

    /// <summary>
    /// Counts the results reported this session. It is kept only in memory, so it restarts at 0 on
    /// each launch.
    /// </summary>
    private int PlayerGameCounts;

    /// <summary>
    /// Highest unlocked level. The default of 5 applies only until Start reads a saved value.
    /// </summary>
    public int CurrentLevelNumber = 5,AllLevelNumber;
    /// <summary>
    /// CurrentSelectLevel is the 1-based number of the level being played. CurrentHintCount mirrors
    /// the saved hint count of the current level.
    /// </summary>
    public static int CurrentSelectLevel, CurrentHintCount;
    /// <summary>
    /// isSoundPlay is true while sound is switched off. Every playback below runs only when it is
    /// false, and IsSoundPlay flips it.
    /// </summary>
    public bool isLoadLevel, isSoundPlay;
    /// <summary>
    /// Suffix for the defeat keys: message 4 writes PlayerPrefs "photo4" and shows sprite
    /// "defaet4".
    /// </summary>
    public int message;



    private void Awake()
    {
        MainInstance = this;
        // Runs before Start. isSoundPlay defaults to false, which means sound is on, so playing
        // here matches that state.
        AudiosList[4].Play();
    }

    // Use this for initialization
    void Start()
    {
        //第一次开游戏 
        if (!PlayerPrefs.HasKey("GameFirst"))
        {
            // Written only when the key is absent, so an existing value is kept. FloorOperation
            // branches on this key.
            PlayerPrefs.SetInt("GameFirst", 0);
        }

        ProjectInitPanel.SetActive(true);
        SelectLevelPanel.SetActive(false);
        GameResultPanel.SetActive(false);
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        GiveGoodsPanel.SetActive(false);
        PhotoShowPanel.SetActive(false);

        if (PlayerPrefs.HasKey("CurrentLevelNumber"))
        {
            CurrentLevelNumber = PlayerPrefs.GetInt("CurrentLevelNumber");
        }

        //储存特定变量
        for (int i = 1; i < 26; i++)
        {
            // Creates GameHint1 to GameHint25 at 0 without touching existing counts, giving one
            // key for each level number that GameHintShow handles.
            if (!PlayerPrefs.HasKey("GameHint" + i))
            {
                PlayerPrefs.SetInt("GameHint" + i, 0);
            }
        }
    }

    void Update()
    {
        // Update still runs at timeScale 0. So once both panels are closed by any route, the next
        // frame restores normal time.
        if (GameOperationPanel.activeSelf||GameHintPanel.activeSelf)
        {
            PauseGame();
        }
        else
        {
            // ContinueGame also hides both panels; they are already inactive on this path.
            ContinueGame();
        }
    }

    /// <summary>
    /// 开始游戏的入口
    /// </summary>
    public void StartGame()
    {
        SDKAdaptController.instance.HideInterstitial("false");

        if (AllLevelPanel.transform.childCount != 0)
        {
            // Destroy takes effect at the end of the frame, so childCount does not shrink during
            // the loop and every index stays valid. This clears the previously loaded level.
            for (int i = 0; i < AllLevelPanel.transform.childCount; i++)
            {
                Destroy(AllLevelPanel.transform.GetChild(i).gameObject);
            }
        }

        ProjectInitPanel.SetActive(false);
        SelectLevelPanel.SetActive(true);
        GameResultPanel.SetActive(false);
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        PhotoShowPanel.SetActive(false);
        GiveGoodsPanel.SetActive(false);
    }
    public void ShowLevelPanel(int number)
    {
        // With sound on, source 4 restarts only if it has stopped, so a running track is not cut
        // off. Source 6 plays on every selection.
        if (!isSoundPlay && !AudiosList[4].isPlaying)
        {
            AudiosList[4].Play();
        }

        if (!isSoundPlay)
        {
            AudiosList[6].Play();
        }

        if (AllLevelPanel.transform.childCount != 0)
        {
            // Removes the previous level before the new one is added, using the same end-of-frame
            // Destroy as StartGame.
            for (int i = 0; i < AllLevelPanel.transform.childCount; i++)
            {
                Destroy(AllLevelPanel.transform.GetChild(i).gameObject);
            }
        }

        // Set before Instantiate, so the new level's Awake, which runs inside Instantiate, already
        // sees the selected number.
        CurrentSelectLevel = number;
        print("选择了第" + number + "关");
        // Level numbers are 1-based: choosing level 3 clones LevelList[2] as a child of
        // AllLevelPanel.
        Instantiate(LevelController.LevelControllerInstance.LevelList[number-1].gameObject, AllLevelPanel.transform);
        // Every panel is hidden so that only the cloned level is visible.
        ProjectInitPanel.SetActive(false);
        SelectLevelPanel.SetActive(false);
        GameResultPanel.SetActive(false);
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        GiveGoodsPanel.SetActive(false);
        PhotoShowPanel.SetActive(false);
    }
    public void BackToStartPanel()
    {

        // Returning to the start panel also destroys the running level.
        if (AllLevelPanel.transform.childCount != 0)
        {
            for (int i = 0; i < AllLevelPanel.transform.childCount; i++)
            {
                Destroy(AllLevelPanel.transform.GetChild(i).gameObject);
            }
        }

        ProjectInitPanel.SetActive(true);
        SelectLevelPanel.SetActive(false);
        GameResultPanel.SetActive(false);
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        GiveGoodsPanel.SetActive(false);
        PhotoShowPanel.SetActive(false);
    }
    public void PhotoPanelShow()
    {
        // Unlike the other panel switches, this leaves any level under AllLevelPanel in place.
        ProjectInitPanel.SetActive(false);
        SelectLevelPanel.SetActive(false);
        GameResultPanel.SetActive(false);
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        PhotoShowPanel.SetActive(true);
        GiveGoodsPanel.SetActive(false);
    }

    /// <summary>
    /// 游戏赠送道具的显示面板
    /// </summary>
    public void GameGiveGoodsPanelShow()
    {
        // A missing sprite leaves the panel closed, so no item is given for an unknown
        // GiveGoodsName.
        if ((Resources.Load(GiveGoodsName, typeof(Sprite)) as Sprite) == null)
        {
            return;
        }

        // Loads the same sprite again for display. GiveGoodsPanelOK closes the panel.
        GiveGoodsPhoto.GetComponent<Image>().sprite = Resources.Load(GiveGoodsName, typeof(Sprite)) as Sprite;
        GiveGoodsPanel.SetActive(true);
    }

    /// <summary>
    /// 游戏赠送道具的确定按钮
    /// </summary>
    public void GiveGoodsPanelOK()
    {
        // The panel closes first, and then InventoryOperation records the gift.
        GiveGoodsPanel.SetActive(false);

        ///对道具进行记录
        InventoryOperation.InventoryInstance.AddInventoryItem();
    }

    public void GameHintLoad()
    {
        // Only asks the SDK adapter for a reward video; this method does not open the hint panel.
        SDKAdaptController.instance.LoadRewardVideo("HIDE");
    }

    /// <summary>
    /// 游戏的提示界面
    /// </summary>
    public void GameHintShow()
    {
        ///游戏过关信息
        CurrentHintCount = PlayerPrefs.GetInt("GameHint" + LevelItemOperation.Instance.IndexNum);

        // Clearing first leaves every slot empty for level numbers outside 1 to 25 and for slots
        // past index 2. Those slots then stay unnumbered and uncounted below.
        for (int i = 0; i < HindMessageList.Count; i++)
        {
            HindMessageList[i].text = string.Empty;
        }

        for (int i = 0; i < HindMessageList.Count; i++)
        {
            // The switch sets the same three texts on every pass, so the result does not depend on
            // the loop count. A level number without a case leaves all slots empty.
            switch (LevelItemOperation.Instance.IndexNum)
            {
                case 1:
                    HindMessageList[0].text = "从地上捡起香蕉";
                    HindMessageList[1].text = "从保洁阿姨处获得垃圾袋";
                    HindMessageList[2].text = "将香蕉装进垃圾袋后扔进垃圾桶";
                    break;
                case 2:
                    HindMessageList[0].text = "伪娘害怕老鼠";
                    HindMessageList[1].text = "油漆工手上的油漆是黑色的";
                    HindMessageList[2].text = "将100t涂成0t";
                    break;
                case 3:
                    HindMessageList[0].text = "小男孩身后藏着东西";
                    HindMessageList[1].text = "仓鼠嘴里的东西想办法弄出来";
                    HindMessageList[2].text = "仓鼠更爱吃柠檬精身上的松子";
                    break;
                case 4:
                    HindMessageList[0].text = "电梯里面有个刚刚下班的程序员";
                    HindMessageList[1].text = "程序员最害怕听到bug";
                    HindMessageList[2].text = "虫子的英文是bug";
                    break;
                case 5:
                    HindMessageList[0].text = "这个boss看起来头发很茂盛";
                    HindMessageList[1].text = "想办法把他的头发吹出去";
                    HindMessageList[2].text = "阿姨的lv里有一根针";
                    break;
                case 6:
                    HindMessageList[0].text = "好听的音乐可以使人心旷神怡";
                    HindMessageList[1].text = "人到中年，最喜欢的活动就是跳舞了";
                    HindMessageList[2].text = "拿起扇子才能激发阿姨们的跳舞细胞";
                    break;
                case 7:
                    HindMessageList[0].text = "兄贵向上时点击箱子";
                    HindMessageList[1].text = "兄贵再次向上时拿出女仆装";
                    HindMessageList[2].text = "将女仆装给兄贵穿上";
                    break;
                case 8:
                    HindMessageList[0].text = "这些狗狗貌似对狗粮不感兴趣";
                    HindMessageList[1].text = "男运营的裤子上有狗狗们喜欢的东西";
                    HindMessageList[2].text = "在规定时间内将粑粑托出电梯";
                    break;
                case 9:
                    HindMessageList[0].text = "小男孩很喜欢潮流男孩手中的滑板";
                    HindMessageList[1].text = "电话里藏着一个电机";
                    HindMessageList[2].text = "试试将他们组装以后给到小男孩";
                    break;
                case 10:
                    HindMessageList[0].text = "尝试从男物业身上找到笔和纸";
                    HindMessageList[1].text = "用笔和纸画一幅小马喜欢的画吧";
                    HindMessageList[2].text = "用强力胶水把图画站到外面的墙上";
                    break;
                case 11:
                    HindMessageList[0].text = "明星口袋中装着粉丝们都想要的专辑";
                    HindMessageList[1].text = "将小女孩口袋中的糖和专辑黏在一起";
                    HindMessageList[2].text = "让老鼠拿着粘有糖的专辑将粉丝全部引出电梯";
                    break;
                case 12:
                    HindMessageList[0].text = "鱼篮里有一只河豚";
                    HindMessageList[1].text = "将河豚给柠檬精";
                    HindMessageList[2].text = "河豚受到威胁就会变大，单击柠檬精手中的河豚试一下吧";
                    break;
                case 13:
                    HindMessageList[0].text = "从物业身上获得纸和笔";
                    HindMessageList[1].text = "使用白色的纸在油漆中沾一下";
                    HindMessageList[2].text = "点击僵尸变身后用纸画出的100元来降服僵尸";
                    break;
                case 14:
                    HindMessageList[0].text = "将外卖小哥外卖里面的糖给到小男孩换取娃娃";
                    HindMessageList[1].text = "使用娃娃和小女孩换取魔法棒";
                    HindMessageList[2].text = "使用魔法棒让老奶奶变身吧";
                    break;
                case 15:
                    HindMessageList[0].text = "从boss手中的画里取出金箍";
                    HindMessageList[1].text = "猴子不喜欢被金箍束缚服";
                    HindMessageList[2].text = "将金箍藏进柠檬精的帽子中给猴子吧";
                    break;
                case 16:
                    HindMessageList[0].text = "拿出女职员头上面黄豆发卡里的黄豆";
                    HindMessageList[1].text = "使用带有香味的道具武装自己";
                    HindMessageList[2].text = "将黄豆给到消化不太好的男士";
                    break;
                case 17:
                    HindMessageList[0].text = "使用麦穗将鸡引下去拿到鸡蛋";
                    HindMessageList[1].text = "火警图标处和以往不同";
                    HindMessageList[2].text = "使用回旋镖和鸡蛋给到自己变身正义的超人吧";
                    break;
                case 18:
                    HindMessageList[0].text = "想办法吸引马的注意力";
                    HindMessageList[1].text = "马很喜欢吃草";
                    HindMessageList[2].text = "寻找一些可以组成“草”的道具";
                    break;
                case 19:
                    HindMessageList[0].text = "想办法将直升机的螺旋桨拆下来";
                    HindMessageList[1].text = "外卖小哥的头盔可以和螺旋桨和成新道具";
                    HindMessageList[2].text = "将新道具戴在甩头女的头上吧";
                    break;
                case 20:
                    HindMessageList[0].text = "想办法给伪娘卸妆";
                    HindMessageList[1].text = "熊孩子喜欢摇可乐";
                    HindMessageList[2].text = "用猴子耳中的金箍棒换取熊孩子摇完的可乐吧";
                    break;
                case 21:
                    HindMessageList[0].text = "想办法把胖胖的橘猫引出电梯";
                    HindMessageList[1].text = "绿色的毛线球很招猫咪喜爱";
                    HindMessageList[2].text = "在绿毛衣慌乱的时候剪下他的毛衣吧";
                    break;
                case 22:
                    HindMessageList[0].text = "不要轻易触摸胖子";
                    HindMessageList[1].text = "大家很厌烦这种上上下下的人";
                    HindMessageList[2].text = "听听每个人对他的想法吧";
                    break;
                case 23:
                    HindMessageList[0].text = "不要和当众抽烟的人正面冲突";
                    HindMessageList[1].text = "摄像头被什么东西挡住了";
                    HindMessageList[2].text = "用扫把清除摄像头上的东西";
                    break;
                case 24:
                    HindMessageList[0].text = "我们需要逐个击破这些僵尸";
                    HindMessageList[1].text = "金克木，木克土，土克水，水克火，火克金";
                    HindMessageList[2].text = "等他们变身以后用相应的道具去降服他们吧";
                    break;
                case 25:
                    HindMessageList[0].text = "仔细观察电梯内的情况";
                    HindMessageList[1].text = "我们一定要做一个好人";
                    HindMessageList[2].text = "自己走出电梯等下一辆吧";
                    break;

            }
            // Every hint starts hidden; only the first CurrentHintCount slots are shown again
            // below.
            HindMessageList[i].gameObject.SetActive(false);
        }

        // Only slots with text are numbered and counted. With three hints, the first becomes "1"
        // followed by the separator and the hint text.
        List<Text> FilledHintList = new List<Text>();
        for (int i = 0; i < HindMessageList.Count; i++)
        {
            if (HindMessageList[i].text != string.Empty)
            {
                HindMessageList[i].text = (i + 1).ToString()+"、"+ HindMessageList[i].text;
                FilledHintList.Add(HindMessageList[i]);
            }
        }

        // Each call reveals one more hint until all filled ones are shown: a saved 0 becomes 1,
        // then 2, then 3, and stays at 3 on later calls.
        if (CurrentHintCount < FilledHintList.Count)
        {
            CurrentHintCount++;
        }

        // Filled slots are contiguous from index 0, so the first CurrentHintCount slots are
        // exactly the revealed hints.
        for (int i = 0; i < CurrentHintCount; i++)
        {
            HindMessageList[i].gameObject.SetActive(true);
        }

        // Opening this panel makes Update set timeScale to 0 from the next frame.
        GameHintPanel.SetActive(true);
        // Saving the raised count keeps a revealed hint revealed after the panel closes or the
        // game restarts.
        PlayerPrefs.SetInt("GameHint" + LevelItemOperation.Instance.IndexNum, CurrentHintCount);

    }

    /// <summary>
    /// 游戏的菜单主界面
    /// </summary>
    public void GameMenuPanelShow()
    {
        ///暂停游戏
        GameOperationPanel.SetActive(true);
    }

    public void PauseGame()
    {
        // Update calls this on every frame while the menu or hint panel is open. Anything driven
        // by scaled time stops.
        Time.timeScale = 0;
    }

    public void ContinueGame()
    {
        // Both panels have to close here; otherwise Update would pause the game again on the next
        // frame.
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        Time.timeScale = 1;
    }


    public void ShowResultPanel()
    {
        ProjectInitPanel.SetActive(false);
        SelectLevelPanel.SetActive(false);
        GameResultPanel.SetActive(true);
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        GiveGoodsPanel.SetActive(false);
        PhotoShowPanel.SetActive(false);
    }

    public void AgainGame()
    {
        SDKAdaptController.instance.HideInterstitial("false");
        // Rebuilds the current level from its list entry, discarding the state of the run in
        // progress.
        ShowLevelPanel(CurrentSelectLevel);
    }

    public void NextGame()
    {
        SDKAdaptController.instance.HideInterstitial("false");
        // Level n+1 is built from LevelList[n].
        ShowLevelPanel(CurrentSelectLevel + 1);

    }

    public void IsSoundPlay()
    {
        // The flag still holds the old state here. If it is false (sound on), every source is
        // disabled, child 5 of the menu gets "sound-close" and the flag becomes true. The next
        // call re-enables the sources, restarts source 4, shows "sound-open" and sets the flag
        // back to false.
        foreach (AudioSource audio in AudiosList)
        {
            audio.enabled = isSoundPlay;
        }

        if (isSoundPlay)
        {
            AudiosList[4].Play();
            GameOperationPanel.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load("sound-open", typeof(Sprite)) as Sprite;
        }
        else
        {
            GameOperationPanel.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load("sound-close", typeof(Sprite)) as Sprite;
        }
        isSoundPlay = !isSoundPlay;
    }
    
    public void GameResultIdea(bool result)
    {
        SDKAdaptController.instance.HideInterstitial("true");

        ///触发激励视频操作，游戏成果以此为触发点通过/失败总计3次开启一次激励视频
        PlayerGameCounts++;
        // True on the 3rd, 6th, 9th and later multiples of three; the division check excludes 0.
        // The branch only prints a message.
        if (((PlayerGameCounts/3) != 0)&&((PlayerGameCounts%3)==0))
        {
            print("播放激励视频");
        }
        
        if (result)
        {
            // With sound on, every source is stopped so that only the win sound at index 2 is
            // heard.
            foreach (AudioSource audio in AudiosList)
            {
                if (!isSoundPlay)
                {
                    audio.Stop();
                }
            }

            if (!isSoundPlay) 
            {
                AudiosList[2].Play();
            }
            // Progress moves only when the beaten level is the highest unlocked one. With 5
            // unlocked, winning level 5 saves 6 and unlocks items 1 to 6, while winning level 3
            // changes nothing. Level 25 stays the ceiling.
            if (CurrentSelectLevel == CurrentLevelNumber)
            {
                if (CurrentSelectLevel < 25)
                {
                    CurrentLevelNumber++;
                }

                PlayerPrefs.SetInt("CurrentLevelNumber", CurrentLevelNumber);

                // GetComponentsInChildren without includeInactive returns items on active objects
                // only.
                SelectLevelItem[] ChildItemList = SelectLevelParent.GetComponentsInChildren<SelectLevelItem>();
                foreach (SelectLevelItem LevelItem in ChildItemList)
                {
                    if (LevelItem.LevelNumber <= CurrentLevelNumber)
                    {
                        LevelItem.Unlock();
                    }
                }
            }


            // The last level shows the result panel's third child. Other wins show the first
            // child, and a loss shows the second.
            if (CurrentSelectLevel == 25)
            {

                GameResultPanel.transform.GetChild(0).gameObject.SetActive(false);
                GameResultPanel.transform.GetChild(1).gameObject.SetActive(false);
                GameResultPanel.transform.GetChild(2).gameObject.SetActive(true);

                ShowResultPanel();
            }
            else
            {
                GameResultPanel.transform.GetChild(0).gameObject.SetActive(true);
                GameResultPanel.transform.GetChild(1).gameObject.SetActive(false);
                GameResultPanel.transform.GetChild(2).gameObject.SetActive(false);
                ShowResultPanel();
            }

        }
        else
        {
            // Same muting pass as on a win, followed by the loss sound at index 3.
            foreach (AudioSource audio in AudiosList)
            {
                if (!isSoundPlay)
                {
                    audio.Stop();
                }
            }

            if (!isSoundPlay)
            {
                AudiosList[3].Play();
            }

            // Marks this defeat's photo in PlayerPrefs under the message key before the matching
            // defeat sprite is loaded.
            PlayerPrefs.SetInt("photo" + message, 1);

            DefeatMessageImage.GetComponent<Image>().sprite = Resources.Load("defaet"+message, typeof(Sprite)) as Sprite;

            GameResultPanel.transform.GetChild(0).gameObject.SetActive(false);
            GameResultPanel.transform.GetChild(1).gameObject.SetActive(true);
            GameResultPanel.transform.GetChild(2).gameObject.SetActive(false);

            ShowResultPanel();
        }
    }

}
