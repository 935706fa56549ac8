using System;
using UnityEngine;
using Xunit;

public class MiscTests : GameTest
{
    [Fact]
    public void AdsFailToLoadAndAreNotReady()
    {
        Load("Home");
        ShowAdmob ads = ShowAdmob.Instance;
        Assert.Contains("HandleFailedToReceiveAd event received with message: No fill", Output(ads.RequestShowSmallBanner));
        Assert.Contains("HandleRewardBasedVideoFailedToLoad", Output(ads.RequestRewardBasedVideo));
        Assert.Contains("Reward based video ad is not ready yet.", Output(ads.ShowRewardBasedVideo));
        Assert.Contains("Interstitial is not ready yet.", Output(ads.ShowBigBanner));
        Cmd("click Play", "click Back");
        Assert.Same(ads, ShowAdmob.Instance);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<ShowAdmob>());
    }

    [Fact]
    public void ProgressLastsFromOneRunToTheNext()
    {
        Play(1);
        MainScene.Instance.StartShowPopupWin();
        World.Step();
        PlayerPrefs.path = PlayerPrefs.path;
        World.Reset();
        Load("Home");
        Assert.Equal(2, CacheGame.GetMaxLevel());
        Assert.True(CacheGame.GetHighScore(1) > 0);
    }

    [Fact]
    public void LevelLoaderParsesAndExports()
    {
        LevelData level = LevelLoader.ParserDataFromTxtFile<LevelData>("level1");
        Assert.Equal("enemy1", level.enemies[0].enemy_name);
        Assert.Equal("4", level.enemies[0].number);
        Assert.Equal("itemShield", LevelLoader.ParserDataFromTxtFile<EnemyItemData>("level1").listEnemyItem[0].item_name);
        LevelData back = LevelLoader.ParserDataFromJsonString<LevelData>(LevelLoader.ExportDataString(level));
        Assert.Equal(level.enemies[1].pathStart, back.enemies[1].pathStart);
        Assert.Equal(level.enemies[1].time, back.enemies[1].time);
        Assert.Throws<NullReferenceException>(() => LevelLoader.ParserDataFromTxtFile<LevelData>("level999"));
    }

    [Theory]
    [InlineData("MjwVLAAdOCAH", "AddBullet")]
    [InlineData("IzceAgY=", "Pools")]
    [InlineData("", "")]
    public void EncryptManagerDecodes(string coded, string plain)
    {
        Assert.Equal(plain, EncryptManager.getInstance().decode(coded));
    }

    [Fact]
    public void BackgroundsScrollAndWrapIntroEffectDestroysItself()
    {
        Play(1);
        Transform bg = GameObject.Find("bg1").transform;
        Assert.True(Shown("Effect_Intro"));
        Wait(1.1f);
        Assert.False(Shown("Effect_Intro"));
        Assert.Equal(9.6f - 1.26f * 1.1f, bg.localPosition.y, 1);
        Wait(6.6f);
        Assert.True(bg.localPosition.y > 18);
    }

    [Fact]
    public void ScaleFollowsTheScreenAspect()
    {
        Screen.width = 960;
        try
        {
            Play(1);
            Assert.Equal(1.5f, GameObject.Find("bg1").transform.localScale.x, 3);
        }
        finally { Screen.width = 640; }
    }

    [Fact]
    public void BeakSpriteCycles()
    {
        Load("Home");
        UISprite beak = GameObject.Find("beak").GetComponent<UISprite>();
        Wait(18.1f);
        Assert.Equal("beak_2", beak.spriteName);
        Wait(17);
        Assert.Equal("beak_3", beak.spriteName);
        Wait(34);
        Assert.Equal("beak_2", beak.spriteName);
    }
}
