/*
 * Sets up the level-select scene: switches to the home music, resets the time scale and the
 * per-run player stats, shows a pending interstitial once, and leaves for a decoded scene on
 * Escape.
 */
using UnityEngine;

public class SelectLevelScene : MonoBehaviour
{

    public UIPanel panelBG;
    void Start()
    {
        TCore.SoundManager.StopMainBG();
        TCore.SoundManager.StopMain2BG();
        TCore.SoundManager.PlayHomeBG();

        // Time.timeScale is global and persists across scene loads, so it is restored to 1 here.
        Time.timeScale = 1f;
        CacheGame.SetNumberLifePlayer(3);
        CacheGame.SetNumberBulletShoot(1);
        CacheGame.SetTypeBullet(1);
        CacheGame.SetShield(2);
        if (GameContex.showAdmodMap)
        {
            ShowAdmob.Instance.ShowBigBanner();
            // The flag is cleared after showing, so the ad appears once each time the flag is set.
            GameContex.showAdmodMap = false;
        }
    }
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            TCore.SoundManager.PlayClickButton();
            Application.LoadLevel(EncryptManager.getInstance().decode("OzccCw=="));
        }

    }
    private static SelectLevelScene _instance;
    public static SelectLevelScene Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SelectLevelScene>();
            }
            return _instance;
        }
    }
}
