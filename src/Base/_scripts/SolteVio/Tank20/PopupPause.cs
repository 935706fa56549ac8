/*
 * Runs the pause popup. It shows the current level. The back and restart buttons load scenes, and
 * restart first resets lives, bullet count, bullet type and shield to starting values.
 */
using UnityEngine;
using TCore;

public class PopupPause : MonoBehaviour {
	public UILabel lNumLevel; 
	void Start () {
		lNumLevel.text = EncryptManager.getInstance().decode("Pz0HCxlRbmU=") + CacheGame.GetCurrentLevel();
	}

	public void BackListLevel()
	{
		TCore.SoundManager.PlayClickButton();
		Application.LoadLevel(EncryptManager.getInstance().decode("ID0dCxYFGCAFPR0="));  
	}

	public void Reset()
	{
		TCore.SoundManager.PlayClickButton();
		CacheGame.SetNumberLifePlayer(3);
		CacheGame.SetNumberBulletShoot(1);
		CacheGame.SetTypeBullet(1);
		CacheGame.SetShield(2);
		Application.LoadLevel(EncryptManager.getInstance().decode("PjkYAA==")); 
	}

	public void Resume()
	{
		// Resuming needs the time scale back at 1, or time-based updates stay stopped.
		Time.timeScale = 1;
		TCore.SoundManager.PlayClickButton();
		MainScene.Instance.cameraRoot.SetActive(false);
		MainScene.Instance.popupPause.SetActive(false);
	}
}
