/*
 * Drives one button on the level select grid. SetLevel stores the number, sets the label and picks
 * sprites by comparing the level with CacheGame's max level. Clicking stores this level as the
 * current one, resets lives to 3 and loads the game scene.
 */
using UnityEngine;
using EZ_Pooling;
public class LevelItemObj : MonoBehaviour
{
    public int numLevel;
    public UILabel  lNumLevel;
    // Use this for initialization
    void Start()
    {

    }

    public void SetLevel(int num)
    {
        numLevel = num;
		lNumLevel.text = EncryptManager.getInstance().decode("") + num;
        // Levels above the max level count as locked. Their collider is disabled so the button
        // stops taking clicks, and their number label is hidden.
        if (num > CacheGame.GetMaxLevel())
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
            lNumLevel.gameObject.SetActive(false);
            // Every twentieth level (20, 40, 60) gets its own locked sprite. Other locked levels
            // pick one of two sprites based on the parent's sprite name.
            if (num % 20 != 0)
            {

				if (gameObject.transform.parent.gameObject.GetComponent<UISprite> ().spriteName == EncryptManager.getInstance ().decode ("ET8uAgMuJzUSOxQ=")) {
					gameObject.transform.GetChild (0).GetComponent<UISprite> ().spriteName = EncryptManager.getInstance ().decode ("ET8uAgMuJzUSOxQxERgnJBE0FA==");
				} else {
					gameObject.transform.GetChild (0).GetComponent<UISprite> ().spriteName = EncryptManager.getInstance ().decode ("ET8uAgMuJzUSOxQxGR43Lg==");
				}
            }
            else
            {
				gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("ET8uAgMuNioAKy4KHAI1Jx89");
            }
        }
        else
        {
			// An unlocked level changes its child sprite only when the parent matches the compared
			// name; otherwise the child keeps the sprite it already has.
			if (gameObject.transform.parent.gameObject.GetComponent<UISprite> ().spriteName == EncryptManager.getInstance ().decode("ET8uAgMuJzUSOxQ=")) {
				gameObject.transform.GetChild (0).gameObject.GetComponent<UISprite> ().spriteName = EncryptManager.getInstance().decode("ET8uAgMuJzUSOxQ=");
			}
        }
	}

    void OnClick()
    {
        TCore.SoundManager.PlayClickButton();
        CacheGame.SetCurrentLevel(numLevel);
        CacheGame.SetNumberLifePlayer(3);
		Application.LoadLevel (EncryptManager.getInstance().decode("PjkYAA=="));
    }
}
