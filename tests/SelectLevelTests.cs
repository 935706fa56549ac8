using System.Linq;
using UnityEngine;
using Xunit;

public class SelectLevelTests : GameTest
{
    static LevelItemObj Item(int n) { return GameObject.Find("LevelIns " + n).GetComponent<LevelItemObj>(); }
    static string ItemSprite(int n) { return Item(n).transform.GetChild(0).GetComponent<UISprite>().spriteName; }

    [Fact]
    public void SelectLevelResetsUpgradesAndGoesBackHome()
    {
        CacheGame.SetTypeBullet(7);
        CacheGame.SetShield(1);
        Load("Home");
        Cmd("click Play");
        Assert.Equal(3, CacheGame.GetNumberLifePlayer());
        Assert.Equal(1, CacheGame.GetNumberBulletShoot());
        Assert.Equal(1, CacheGame.GetTypeBullet());
        Assert.Equal(2, CacheGame.GetShield());
        Cmd("key Escape");
        Assert.Equal("Home", Application.loadedLevelName);
        Cmd("click Play", "click Back");
        Assert.Equal("Home", Application.loadedLevelName);
    }

    [Fact]
    public void LevelListLocksAboveMaxLevelWithBossItems()
    {
        CacheGame.SetMaxLevel(25);
        Load("SelectLevel");
        Assert.Equal(110, Object.FindObjectsOfType<LevelItemObj>().Length);
        Assert.Equal("1", Item(1).lNumLevel.text);
        Assert.Equal("bg_lv_space", ItemSprite(1));
        Assert.True(Item(25).GetComponent<BoxCollider>().enabled);
        Assert.False(Item(26).GetComponent<BoxCollider>().enabled);
        Assert.False(Item(26).lNumLevel.gameObject.activeSelf);
        Assert.Equal("bg_lv_space_disable", ItemSprite(26));
        Assert.Equal("bg_lv_space_lock", ItemSprite(27));
        Assert.Equal("bg_lv_boss_disable", ItemSprite(40));
    }

    [Theory]
    [InlineData(true, 30, 50, 0.76f)]
    [InlineData(true, 105, 1, 0f)]
    public void ScrollBarFromMaxLevelOrCurrentLevel(bool fromHome, int max, int current, float value)
    {
        CacheGame.SetMaxLevel(max);
        CacheGame.SetCurrentLevel(current);
        CacheGame.SetToSelectScene(fromHome ? 1 : 2);
        Load("SelectLevel");
        Assert.Equal(value, Object.FindObjectOfType<UIScrollBar>().value);
    }

    [Fact]
    public void ChoosingALevelLoadsMainAndLockedCannotBeClicked()
    {
        Load("Home");
        Cmd("click Play", "click LevelIns 2");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        CacheGame.SetNumberLifePlayer(0);
        Cmd("click LevelIns 1");
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Equal(1, CacheGame.GetCurrentLevel());
        Assert.Equal("3", Label("lnumLifePlayer"));
    }

    [Fact]
    public void BackFromMainScrollsToCurrentLevel()
    {
        CacheGame.SetMaxLevel(60);
        Play(50);
        Cmd("click Pause", "click Levels");
        Assert.Equal(0.535f, Object.FindObjectOfType<UIScrollBar>().value);
    }
}
