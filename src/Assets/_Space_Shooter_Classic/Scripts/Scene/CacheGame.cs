/*
 * Stores the player's persistent game state as integers in Unity PlayerPrefs through static setter
 * and getter pairs, so any scene can read or write it without holding an instance. Each key comes
 * from EncryptManager decode on a fixed string, worked out again on every call, and each getter
 * uses the same string as its matching setter. A getter returns PlayerPrefs' default of 0 for a
 * key that was never written.
 */
using UnityEngine;

public class CacheGame : MonoBehaviour
{
    //set and get coin.
    public static void SetCoin(int coin)
    {
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("JzcFDxkyOywd"), coin);
    }

    public static int GetCoin()
    {
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("JzcFDxkyOywd"));
    }
    //high score
    public static void SetHighScore(int level, int score)
    {
		// The level number is appended to the decoded prefix, so each level gets its own entry;
		// level 5 is stored under the prefix followed by "5".
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("OzEWBiYSOzcW")+level, score);
    }

    public static int GetHighScore(int level)
    {
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("OzEWBiYSOzcW")+level);
    }

    //current level.
    public static void SetCurrentLevel(int curLevel)
    {
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("MC0DCxsFGCAFPR0+GRAt"), curLevel);
    }

    public static int GetCurrentLevel()
    {
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("MC0DCxsFGCAFPR0+GRAt"));
    }
    //max level
    public static void SetMaxLevel(int max)
    {
		// HomeScene.Start checks HasKey on this same string and writes 1 when it is missing, so on
		// a first run the max level reads as 1 rather than 0.
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("PjkJIhAHMSk="), max);
    }

    public static int GetMaxLevel()
    {
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("PjkJIhAHMSk="));
    }
    //To select Scene .
    public static void SetToSelectScene(int scene)
    {
		// HomeScene.Start writes 1 here every time the home scene starts.
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("JzciCxkUNzEgOxQAEC4SNxw1"), scene);
    }

    public static int GetToSelectScene()
    {
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("JzciCxkUNzEgOxQAEC4SNxw1"));
    }

    public static void SetUsedInapp(int inapp)
    {
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("JisUCjwfNTUD"), inapp);
    }

    public static int GetUsedInapp()
    {
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("JisUCjwfNTUD"));
    }

    public static void SetNumberBulletShoot(int number)
    {
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("PS0cDBADFjAfNBQaJhk7Kgc="), number);
    }

    public static int GetNumberBulletShoot()
    {
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("PS0cDBADFjAfNBQaJhk7Kgc="));
    }

    public static void SetNumberLifePlayer(int number)
    {
		// LevelItemObj.OnClick writes 3 here before loading a level, so each level starts with
		// three lives.
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("IDc8DxsWFzASFhYbGhgXLRwx"), number);
    }

    public static int GetNumberLifePlayer()
    {
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("IDc8DxsWFzASFhYbGhgXLRwx"));
    }

    /// <summary>
    /// Read back by GetTypeBullet, which uses the same key string.
    /// </summary>
    public static void SetTypeBullet(int type)
    {
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("JyEBCzcEOCkWLCIGGh4g"), type);
    }

	public static void SetNumChange(int numChange){
		PlayerPrefs.SetInt (EncryptManager.getInstance().decode("PS0cDBADCyYbOR8JEA=="), numChange);
	}

	public static int GetNumChange(){
		return PlayerPrefs.GetInt (EncryptManager.getInstance().decode("PS0cDBADCyYbOR8JEA=="));
	}

    public static int  GetTypeBullet()
    {
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("JyEBCzcEOCkWLCIGGh4g"));
    }

	public static void SetShield(int type){
		PlayerPrefs.SetInt (EncryptManager.getInstance().decode("IDAYCxkVCxUfOQgLBw=="), type);
	}

	public static int GetShield(){
		return PlayerPrefs.GetInt (EncryptManager.getInstance().decode("IDAYCxkVCxUfOQgLBw=="));
	}
}
