/*
 * Runs the home menu. Awake makes sure the Facebook SDK is initialized and records an app
 * activation. Start plays home music, sets the select-scene value, sets max level to 1 if it was
 * never stored, and registers for OneSignal notifications. A lazily found singleton lets popups
 * and buttons reach the exit popup and the sound and music buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook;
public class HomeScene : MonoBehaviour {
    public GameObject popupExit;
    public GameObject btn_sound, btn_music;

    private static HomeScene _instance;


    /// <summary>
    /// On first access it looks up the scene's HomeScene with FindObjectOfType and caches it; the
    /// result is null if the scene has none.
    /// </summary>
    public static HomeScene Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<HomeScene>();
            }
            return _instance;
        }
    }
    private static Facebook.InitDelegate di;
    private void Awake()
    {
        // ActivateApp runs only once the SDK is initialized, either right away or inside the Init
        // callback.
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
           
        }
        else
        {
            FB.Init(() => {
                FB.ActivateApp();
            });
        }
    }
	// Use this for initialization
	void Start () {
		TCore.SoundManager.PlayHomeBG();
		CacheGame.SetToSelectScene (1);
		if (!PlayerPrefs.HasKey (EncryptManager.getInstance ().decode ("PjkJIhAHMSk="))) {
			CacheGame.SetMaxLevel (1);
		}
        OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
    }
    // Update is called once per frame
    void Update()
    {

        if (Input.GetKey(KeyCode.Escape))
        {
            TCore.SoundManager.PlayShowPopup();
            ShowAdmob.Instance.ShowBigBanner();
            popupExit.SetActive(true);
        }

    }
    private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {
        
    }
}
