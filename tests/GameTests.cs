using UnityEngine;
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
        Time.timeScale = 1;
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Assert.Null(Scene.Command(line));
        }
    }

    static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void StartShowsStartPanelPlaysMusicAndLoadsSavedProgress()
    {
        PlayerPrefs.SetInt("CurrentLevelNumber", 9);
        Scene.Build();

        Assert.True(Active("Panel-Start"));
        Assert.False(Active("Panel-Select"));
        Assert.True(MainController.MainInstance.AudiosList[4].isPlaying);
        Assert.True(PlayerPrefs.HasKey("GameFirst"));
        Assert.True(PlayerPrefs.HasKey("GameHint1") && PlayerPrefs.HasKey("GameHint25"));
        Assert.Equal(9, MainController.MainInstance.CurrentLevelNumber);
    }
}
