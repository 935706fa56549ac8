using Facebook;
using UnityEngine;
using Xunit;

public class HomeTests : GameTest
{
    const string hidden = EncryptManager.placeholder;

    [Fact]
    public void HomeStartsFacebookAndAsksForTheInterstitial()
    {
        string log = Home();
        Assert.True(FB.IsInitialized);
        Assert.Equal(1, CacheGame.GetToSelectScene());
        Assert.Contains(hidden + "No fill", log);
        Assert.False(TCore.SoundManager.Instance.musicSource.isPlaying);
    }

    [Fact]
    public void RateOpensTheStoreLink()
    {
        Home();
        Assert.Contains("OpenURL market://details?id=com.example.spaceshooter", Cmd("click Rate"));
    }

    [Fact]
    public void SetupOpensTheSettingsAndBackClosesThem()
    {
        Home();
        Cmd("click Setup");
        Assert.True(Shown("popupSetting"));
        Assert.Equal(hidden, GameObject.Find("musicIcon").GetComponent<UISprite>().spriteName);
        Cmd("click Back");
        Assert.False(Shown("popupSetting"));
    }

    [Fact]
    public void ExitAndEscapeShowTheExitPopupAndAskForTheInterstitial()
    {
        Home();
        Assert.Equal(hidden + "\n", Cmd("click Exit"));
        Assert.True(Shown("popupExit"));
        HomeScene.Instance.popupExit.SetActive(false);
        Assert.Equal(hidden + "\n", Cmd("key Escape"));
        Assert.True(Shown("popupExit"));
    }

    [Fact]
    public void PlayAsksForASceneThatIsNotInTheBuildAndHomeStays()
    {
        Home();
        Assert.Contains("not in the build", Cmd("click Play"));
        Assert.True(Shown("HomeScene"));
    }

    [Fact]
    public void AdRequestsFailAndShowingSaysNotReady()
    {
        Home();
        ShowAdmob ads = ShowAdmob.Instance;
        Assert.Contains(hidden + "No fill", Output(ads.RequestShowSmallBanner));
        Assert.Contains(hidden + "No fill", Output(ads.RequestRewardBasedVideo));
        Assert.Equal(hidden + "\n", Output(ads.ShowRewardBasedVideo));
    }

    [Fact]
    public void SoundManagerPlaysOnlyTheClipOfThatName()
    {
        Home();
        TCore.SoundManager sound = TCore.SoundManager.Instance;
        Output(TCore.SoundManager.PlayClickButton);
        sound.clips = new[] { new AudioClip { name = nameof(TCore.SoundManager.PlayHomeBG) } };
        // Home's start stored 1 under the one key every hidden key reads as, and the music setting reads 1 as off.
        TCore.SoundManager.PlayHomeBG();
        Assert.False(sound.musicSource.isPlaying);
        PlayerPrefs.SetInt(hidden, 0);
        TCore.SoundManager.PlayHomeBG();
        Assert.True(sound.musicSource.isPlaying && sound.musicSource.loop);
        TCore.SoundManager.StopMainBG();
        Assert.True(sound.musicSource.isPlaying);
        TCore.SoundManager.PlayMainBG();
        Assert.False(sound.musicSource.isPlaying);
    }
}
