using UnityEngine;
using Xunit;

public class PopupTests : GameTest
{
    static MainScene Main { get { return MainScene.Instance; } }

    static void Win(int time, int bullets, int score)
    {
        Main.timePlay = time;
        Main.numBulletPlayerUse = bullets;
        Main.numScore = score;
        Main.StartShowPopupWin();
        World.Step();
    }

    [Fact]
    public void WinUnlocksCountsUpBonusAndGoesNext()
    {
        Play(1);
        Wait(0.5f);
        Win(10, 100, 500);
        Assert.True(Main.isFinishLevel);
        Assert.Equal(2, CacheGame.GetMaxLevel());
        Assert.Equal("TotalScore: 500", Label("lTotalScore"));
        Assert.Equal(3326, CacheGame.GetHighScore(1));
        Cmd("click Next");
        Assert.Equal("Main", Application.loadedLevelName);
        Wait(4);
        Assert.Equal("Bonus: 2826", Label("lScoreBonus"));
        Assert.Equal("TotalScore: 3326", Label("lTotalScore"));
        Assert.True(Shown("sNewHigh"));
        Cmd("click Next");
        Assert.Equal(2, CacheGame.GetCurrentLevel());
        Assert.False(Main.isFinishLevel);
    }

    [Fact]
    public void WinBonusFloorsAndHighScoreOnlyRises()
    {
        CacheGame.SetHighScore(1, 99999);
        Play(1);
        Wait(0.5f);
        Win(200, 1000, 0);
        Assert.InRange(Object.FindObjectOfType<PopupGameWin>().scoreBonus, 30 + 25 + 10, 49 + 49 + 10);
        Wait(4);
        Assert.Equal(99999, CacheGame.GetHighScore(1));
        Assert.False(Shown("sNewHigh"));
    }

    [Fact]
    public void WinAtLastLevelKeepsMaxAndNextWraps()
    {
        CacheGame.SetMaxLevel(110);
        Play(110);
        Wait(0.5f);
        Win(10, 100, 0);
        Assert.Equal(110, CacheGame.GetMaxLevel());
        Wait(3.5f);
        Cmd("click Next");
        Assert.Equal(1, CacheGame.GetCurrentLevel());
    }

    [Fact]
    public void WinResetAndBackToList()
    {
        Play(1);
        Wait(0.5f);
        CacheGame.SetTypeBullet(6);
        Win(10, 100, 0);
        Wait(3.5f);
        Cmd("click Reset");
        Assert.Equal(1, CacheGame.GetTypeBullet());
        Assert.False(Main.isFinishLevel);
        Win(10, 100, 0);
        Wait(3.5f);
        Cmd("click Levels");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
    }

    [Fact]
    public void LoseCountsUpScoreRetriesAndGoesBack()
    {
        CacheGame.SetHighScore(1, 200);
        Play(1);
        Main.numScore = 300;
        Main.StartShowPopupLose();
        World.Step();
        Assert.Equal("Score: 0", Label("lScore"));
        Assert.Equal(300, CacheGame.GetHighScore(1));
        Wait(2);
        Assert.Equal("Score: 300", Label("lScore"));
        Assert.Equal("HighScore: 300", Label("lHighScore"));
        CacheGame.SetNumberLifePlayer(0);
        Cmd("click Retry");
        Assert.Equal(3, CacheGame.GetNumberLifePlayer());
        Assert.False(Main.isFinishLevel);
        Main.StartShowPopupLose();
        World.Step();
        Assert.Equal(300, CacheGame.GetHighScore(1));
        Cmd("click Levels");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
    }

    [Fact]
    public void PauseFreezesResumesResetsAndGoesBack()
    {
        Play(1);
        Wait(2);
        Cmd("click Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("cameraRoot"));
        Assert.Equal("Level : 1", Label("lNumLevel"));
        int time = Main.timePlay, score = Main.numScore;
        Wait(3);
        Assert.Equal(time, Main.timePlay);
        Assert.Equal(score, Main.numScore);
        Cmd("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("popupPause"));
        CacheGame.SetShield(1);
        Cmd("click Pause", "click Reset");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, CacheGame.GetShield());
        Assert.Equal(0, Main.timePlay);
        Cmd("click Pause", "click Levels");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }
}
