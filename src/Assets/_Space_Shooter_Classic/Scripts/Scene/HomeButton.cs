/*
 * Handles home menu button presses, and each one plays a click or popup sound first. Rate opens a
 * store page, exit shows HomeScene's exit popup and a big banner ad, and play loads the scene
 * named by a decoded string.
 */
using UnityEngine;
using EZ_Pooling;
using JsonFx.Json;

public class HomeButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {


    }


    public void RateButton()
    {
        TCore.SoundManager.PlayClickButton();
        Application.OpenURL("market://details?id=com.example.spaceshooter");
    }

    public void ButtonSetup()
    {
        TCore.SoundManager.PlayShowPopup();
    }
    public void ButtonExit()
    {
        TCore.SoundManager.PlayShowPopup();
        HomeScene.Instance.popupExit.SetActive(true);
        ShowAdmob.Instance.ShowBigBanner();
    }

    public void ButtonPlay()
    {
        TCore.SoundManager.PlayClickButton();
        Application.LoadLevel(EncryptManager.getInstance().decode("ID0dCxYFGCAFPR0="));
    }
}
