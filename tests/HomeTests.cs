using System.Linq;
using Facebook;
using UnityEngine;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void HomeStartsMusicProgressAndAdRequest()
    {
        string log = Output(() => Load("Home"));
        Assert.True(FB.IsInitialized);
        Assert.Equal("homeBG", TCore.SoundManager.Instance.musicSource.clip.name);
        Assert.Equal(1, CacheGame.GetToSelectScene());
        Assert.Equal(1, CacheGame.GetMaxLevel());
        Assert.Contains("HandleInterstitialFailedToLoad", log);
    }

    [Fact]
    public void FirstRunOnlySetsMaxLevel()
    {
        CacheGame.SetMaxLevel(7);
        Load("Home");
        Assert.Equal(7, CacheGame.GetMaxLevel());
    }

    [Fact]
    public void HomeButtonsAndEscape()
    {
        Load("Home");
        Assert.Contains("OpenURL market://details?id=com.example.spaceshooter", Output(() => Cmd("click Rate")));
        Cmd("click Setup");
        Assert.True(Shown("popupSetting"));
        Assert.Contains("Interstitial is not ready yet.", Output(() => Cmd("click Exit")));
        Assert.True(Shown("popupExit"));
        GameObject.Find("popupExit").SetActive(false);
        Cmd("key Escape");
        Assert.True(Shown("popupExit"));
        Cmd("click Play");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
    }

    [Fact]
    public void SettingsToggleSoundAndMusic()
    {
        Load("Home");
        Cmd("click Setup");
        UISprite music = GameObject.Find("musicIcon").GetComponent<UISprite>(), sound = GameObject.Find("soundIcon").GetComponent<UISprite>();
        Assert.Equal("bt_music", music.spriteName);
        Cmd("click Music");
        Assert.Equal(1, PlayerPrefs.GetInt("MusicValue"));
        Assert.Equal("bt_music_off", music.spriteName);
        Assert.False(TCore.SoundManager.Instance.musicSource.isPlaying);
        Cmd("click Sound");
        Assert.Equal("bt_sound_off", sound.spriteName);
        int played = AudioSource.played.Count;
        Cmd("click Invite");
        Assert.Equal(played, AudioSource.played.Count);
        Cmd("click Music", "click Sound");
        Assert.Equal("bt_music", music.spriteName);
        Assert.Equal("bt_sound_on", sound.spriteName);
        Assert.True(TCore.SoundManager.Instance.musicSource.isPlaying);
        Assert.Equal("clickButton", AudioSource.played.Last());
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=OS+Game", Output(() => Cmd("click MoreGames")));
        Cmd("click Back");
        Assert.False(Shown("popupSetting"));
    }

    [Fact]
    public void SettingsShowStoredState()
    {
        PlayerPrefs.SetInt("MusicValue", 1);
        PlayerPrefs.SetInt("SoundValue", 1);
        Load("Home");
        Assert.False(TCore.SoundManager.Instance.musicSource.isPlaying);
        Cmd("click Setup");
        Assert.Equal("bt_music_off", GameObject.Find("musicIcon").GetComponent<UISprite>().spriteName);
        Assert.Equal("bt_sound_off", GameObject.Find("soundIcon").GetComponent<UISprite>().spriteName);
    }
}
