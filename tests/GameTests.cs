/*
 * Drives the example scene through Scene.Command just as the console loop would, then checks the
 * objects, PlayerPrefs and Time it leaves behind. The constructor clears the static scene list,
 * the pending destroys and PlayerPrefs before each test, so Build always starts from nothing.
 * PlayerPrefs set before Build therefore act as saved progress from an earlier run. Run asserts
 * that each command returns null, so a mistyped command or a hidden target fails at that step
 * rather than doing nothing. The helpers find objects only while they are active in the hierarchy,
 * so Active also checks what is showing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and empty PlayerPrefs, builds the example's scene and drives it
/// with the example's commands, as a player would.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        // Time.timeScale is a static that outlives each test, and the menu tests set it to 0, so
        // it is put back to 1 here.
        Time.timeScale = 1;
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            // A rejected command returns its reason, and xUnit prints that reason in the failure.
            Assert.Null(Scene.Command(line));
        }
    }

    static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }

    static T Get<T>(string name)
    {
        // This throws NullReferenceException instead of returning null when no active object has
        // the name.
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Reads the first child of Panel-Level-All as the loaded level, so it assumes that one level
    /// sits there at a time.
    /// </summary>
    static LevelItemOperation Level => GameObject.Find("Panel-Level-All").transform.GetChild(0).GetComponent<LevelItemOperation>();

    [Fact]
    public void StartShowsStartPanelPlaysMusicAndLoadsSavedProgress()
    {
        // The value is saved before Build so that the game's start reads it as progress.
        PlayerPrefs.SetInt("CurrentLevelNumber", 9);
        Scene.Build();

        Assert.True(Active("Panel-Start"));
        Assert.False(Active("Panel-Select"));
        Assert.True(MainController.MainInstance.AudiosList[4].isPlaying);
        Assert.True(PlayerPrefs.HasKey("GameFirst"));
        Assert.True(PlayerPrefs.HasKey("GameHint1") && PlayerPrefs.HasKey("GameHint25"));
        Assert.Equal(9, MainController.MainInstance.CurrentLevelNumber);
    }

    [Fact]
    public void SelectorsFollowSavedLevelAndLockedOnesLoadNothing()
    {
        PlayerPrefs.SetInt("CurrentLevelNumber", 7);
        Scene.Build();
        Run("click Start");

        // With 7 saved, SelectLevelItem unlocks levels with numbers up to 7: 7 <= 7 opens Select7,
        // and 8 <= 7 fails for Select8.
        Assert.True(Get<Button>("Select7").interactable);
        Assert.False(Get<Button>("Select8").interactable);
        // A locked Button is still a click handler, so the command succeeds while onClick stays
        // silent and no level is placed.
        Run("click Select8");
        Assert.Equal(0, GameObject.Find("Panel-Level-All").transform.childCount);
        Run("click Back");
        Assert.True(Active("Panel-Start"));
        Assert.False(Active("Panel-Select"));
    }

    [Fact]
    public void SelectorLoadsLevelAgainReplaysItAndNextGoesOn()
    {
        Scene.Build();
        // Select3 is open with no saved progress, as the win test below also relies on.
        Run("click Start", "click Select3");
        LevelItemOperation first = Level;
        Assert.Equal(3, first.IndexNum);
        Assert.True(Active("Sign24"));

        // After Again the level's callbacks must reach the new copy, not the one destroyed.
        Run("click Menu", "click Again", "event Animate AnimateNext0_3");
        // The old copy goes in the pending-destroy pass at the start of the frame that runs after
        // the command.
        Assert.Equal(1, GameObject.Find("Panel-Level-All").transform.childCount);
        Assert.NotSame(first, Level);
        Assert.True(Level.AllObjectList[5].activeSelf);

        Run("event Animate AnimateEventSuccess", "click Next");
        // Next after a win on level 3 is expected to place level 4.
        Assert.Equal(4, Level.IndexNum);
    }

    [Fact]
    public void LevelOneFirstLaunchSequenceThenLaterLaunch()
    {
        // The constructor has emptied PlayerPrefs, so level 1 plays its first-launch sequence
        // here.
        Scene.Build();
        Run("click Start", "click Select1");
        Assert.Equal("doorleft_open", Get<Animator>("DoorLeft").state);
        Assert.True(Active("Object2") && Active("Object3") && Active("Object4"));
        Assert.False(Active("Sign24"));

        Run("event Animate AnimateNext0_14");
        Assert.Equal("self_come", Get<Animator>("Object2").state);
        Run("event Animate AnimateNext1_14");
        Assert.True(Active("Object6") && Active("Object7") && Active("Object8"));
        Assert.False(Active("Object2") || Active("Object3") || Active("Object4"));
        // During the sequence, Object5 and Object14 move under the level's Lift.
        Assert.Equal("Lift", GameObject.Find("Object5").transform.parent.gameObject.name);
        Assert.Equal("Lift", GameObject.Find("Object14").transform.parent.gameObject.name);
        Assert.True(Active("Sign24"));

        Run("event Animate AnimateNext2_14");
        // FirstGame_5 writes GameFirst = 1, so the Again that follows replays level 1 as a later
        // launch, with its doors idle open.
        Assert.Equal(1, PlayerPrefs.GetInt("GameFirst"));
        Run("click Menu", "click Again");
        Assert.Equal("doorleftopen_Idle", Get<Animator>("DoorLeft").state);
        Assert.True(Active("Object5") && Active("Object6") && Active("Object7") && Active("Object8") && Active("Object14"));
        Assert.False(Active("Object2"));
        Assert.True(Active("Sign24"));
    }

    [Fact]
    public void EachHintPressShowsOneMoreUpToThreeAndTheCountIsKept()
    {
        Scene.Build();
        Run("click Start", "click Select2", "click Hint");
        Assert.Equal("1、伪娘害怕老鼠", Get<Text>("Hint1").text);
        Assert.False(Active("Hint2"));

        // Hint2 shows on a new copy of the level, so the count of hints used is kept outside the
        // level copy and survives Again.
        Run("click Continue", "click Menu", "click Again", "click Hint");
        Assert.Equal("2、油漆工手上的油漆是黑色的", Get<Text>("Hint2").text);
        Assert.False(Active("Hint3"));

        // Presses go 1, 2, 3, and then a fourth press still leaves 3, so the count stops at three.
        Run("click Hint", "click Hint");
        Assert.Equal("3、将100t涂成0t", Get<Text>("Hint3").text);
        Assert.Equal(3, PlayerPrefs.GetInt("GameHint2"));
    }

    [Fact]
    public void MenuOrHintPanelFreezesTimeAndContinueResumes()
    {
        Scene.Build();
        Run("click Start", "click Select3", "click Menu");
        Assert.Equal(0, Time.timeScale);
        Run("click Continue");
        Assert.Equal(1, Time.timeScale);

        // The hint panel and the menu are open together, and one Continue is expected to close
        // both and restore time.
        Run("click Hint", "click Menu");
        Assert.Equal(0, Time.timeScale);
        Run("click Continue");
        Assert.False(Active("Panel-Menu") || Active("Panel-Hint"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SoundButtonTurnsSourcesOffAndOnAndSwapsIcon()
    {
        Scene.Build();
        Run("click Start", "click Select3", "click Menu", "click Sound");
        Assert.All(MainController.MainInstance.AudiosList, audio => Assert.False(audio.isPlaying));
        Assert.Equal("sound-close", Get<Image>("Sound").sprite.name);

        Run("click Sound");
        Assert.True(MainController.MainInstance.AudiosList[4].isPlaying);
        Assert.Equal("sound-open", Get<Image>("Sound").sprite.name);
    }

    [Fact]
    public void WinOnHighestLevelUnlocksNextAndEarlierWinUnlocksNothing()
    {
        Scene.Build();
        Run("click Start", "click Select5", "event Animate AnimateEventSuccess");
        Assert.True(Active("Win"));
        // A win on level 5 with nothing saved raises the saved level to 6. The later win on level
        // 3 leaves it at 6, and Select7 stays locked.
        Assert.Equal(6, PlayerPrefs.GetInt("CurrentLevelNumber"));
        Run("click Home", "click Start");
        Assert.True(Get<Button>("Select6").interactable);

        Run("click Select3", "event Animate AnimateEventSuccess", "click Home", "click Start");
        Assert.Equal(6, PlayerPrefs.GetInt("CurrentLevelNumber"));
        Assert.False(Get<Button>("Select7").interactable);
    }

    [Fact]
    public void WinOnLastLevelShowsFinalViewAndStaysAt25()
    {
        // When level 25 is won, no level 26 exists, so the final view replaces Win and the saved
        // number stays at 25.
        PlayerPrefs.SetInt("CurrentLevelNumber", 25);
        Scene.Build();
        Run("click Start", "click Select25", "event Animate AnimateEventSuccess");

        Assert.True(Active("FinalWin"));
        Assert.False(Active("Win"));
        Assert.Equal(25, PlayerPrefs.GetInt("CurrentLevelNumber"));
    }

    [Fact]
    public void LossShowsPictureExceptLevel16And22Branches()
    {
        // Saving 25 unlocks every selector, so Select16 and Select22 can be clicked.
        PlayerPrefs.SetInt("CurrentLevelNumber", 25);
        Scene.Build();
        Run("click Start", "click Select3", "event Animate AnimateEventDefeat");
        Assert.True(Active("Defeat"));
        Assert.Equal("defaet0", Get<Image>("DefeatMessage").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("photo0"));

        Run("click Home", "click Start", "click Select16");
        // The level flags are set on the placed copy just before the defeat event. They turn level
        // 16 to a door animation and level 22 to level 2 in place of the result panel.
        Level.condition16_0 = true;
        Run("event Animate AnimateEventDefeat");
        Assert.Equal("doorleft_close", Get<Animator>("DoorLeft").state);
        Assert.False(Active("Panel-Result"));

        Run("click Menu", "click Levels", "click Select22");
        Level.condition22_0 = true;
        Run("event Animate AnimateEventDefeat");
        Assert.Equal(2, Level.IndexNum);
        Assert.False(Active("Panel-Result"));
    }

    [Fact]
    public void PhotosOpenFromStartPanel()
    {
        Scene.Build();
        Run("click Photos");

        Assert.True(Active("Panel-Photo"));
        Assert.False(Active("Panel-Start"));
    }

    [Fact]
    public void ClickedItemIsGivenIntoInventoryAndNoItemOpensNothing()
    {
        Scene.Build();
        // Nothing carries the index -1, and clicking it must not open the give panel.
        Run("click Start", "click Select3", "click Nothing");
        Assert.False(Active("Panel-Give"));

        Run("click Give1");
        Assert.Equal("1", Get<Image>("GoodsPhoto").sprite.name);
        Run("click OK", "drag Slot 10 20");
        Assert.False(Active("Panel-Give"));
        // The slot is child 0 because the level's Inventory is empty once the level is loaded, as
        // the last test checks.
        Transform slot = GameObject.Find("Inventory").transform.GetChild(0);
        Assert.Equal("1", slot.GetComponent<Image>().sprite.name);
        Assert.Equal(10, slot.position.x);
        Assert.Equal(20, slot.position.y);
    }

    [Fact]
    public void DraggedObjectFollowsPointer()
    {
        Scene.Build();
        Run("click Start", "click Select3", "drag Drag 3 4");

        Assert.Equal(3, GameObject.Find("Drag").transform.position.x);
        Assert.Equal(4, GameObject.Find("Drag").transform.position.y);
    }

    [Fact]
    public void RemovingCallbackTakesObjectOutOfLevel()
    {
        Scene.Build();
        Run("click Start", "click Select3");
        GameObject removed = Level.AllObjectList[3];

        Run("event Animate AnimateNext129_24");
        Assert.Null(removed.transform.parent);
    }

    [Fact]
    public void LiftPartsOnLoad()
    {
        Scene.Build();
        Run("click Start", "click Select3");
        Assert.True(Active("Sign24"));
        // The Inventory template holds a Placeholder child, yet the loaded level's Inventory is
        // expected to be empty.
        Assert.Equal(0, GameObject.Find("Inventory").transform.childCount);

        Run("event FloorDoor OpenState");
        Assert.True(Active("Open"));
        Assert.False(Active("Closed"));
        Run("event FloorDoor CloseState");
        Assert.False(Active("Open"));
        Assert.True(Active("Closed"));
    }
}
