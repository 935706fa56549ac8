// The start's scene builder: Unity would load the Home scene from its editor file. Here the builder makes
// the game's real classes on placeholder objects (blank sprites, no sound clips), named after the scripts'
// own classes, fields and methods, and wires the buttons as the scene would.
using System;
using UnityEngine;

public static class Scenes
{
    // A button: the click NGUI delivers runs what the scene wired to it.
    public class Click : MonoBehaviour
    {
        public Action onClick;
        void OnClick() { onClick(); }
    }

    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static GameObject Button(string name, GameObject parent, Action onClick)
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<Click>().onClick = onClick;
        return g;
    }

    public static void Home()
    {
        GameObject sound = Obj("SoundManager");
        TCore.SoundManager manager = sound.AddComponent<TCore.SoundManager>();
        manager.musicSource = sound.AddComponent<AudioSource>();
        manager.soundSource = sound.AddComponent<AudioSource>();
        manager.clips = new AudioClip[0];
        Obj("ShowAdmob").AddComponent<ShowAdmob>();
        GameObject ui = Obj("UI Root");
        HomeScene home = Obj("HomeScene", ui).AddComponent<HomeScene>();
        home.popupExit = Obj("popupExit", ui, false);
        HomeButton buttons = Obj("HomeButton", ui).AddComponent<HomeButton>();
        GameObject setting = Obj("popupSetting", ui, false);
        PopupSetting popup = setting.AddComponent<PopupSetting>();
        Button("Play", ui, buttons.ButtonPlay);
        Button("Rate", ui, buttons.RateButton);
        Button("Setup", ui, () => { buttons.ButtonSetup(); setting.SetActive(true); });
        Button("Exit", ui, buttons.ButtonExit);
        home.btn_music = Button("Music", setting, popup.MusicButton);
        home.btn_sound = Button("Sound", setting, popup.SoundButton);
        Obj("musicIcon", home.btn_music).AddComponent<UISprite>();
        Obj("soundIcon", home.btn_sound).AddComponent<UISprite>();
        Button("MoreGames", setting, popup.MoreGameButton);
        Button("Back", setting, () => { popup.BackButton(); setting.SetActive(false); });
        Button("Invite", setting, popup.ButtonInvFB);
    }
}
