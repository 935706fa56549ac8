/*
 * Runs the settings popup. The sound and music settings live in PlayerPrefs, where 1 means one
 * state and any other value the other, and the popup mirrors them on HomeScene's sound and music
 * button icons. Start draws both icons from the stored values. Each toggle flips its stored value,
 * redraws its icon and restarts home music. The other buttons play a click, and one of them also
 * opens a link.
 */
using UnityEngine;

public class PopupSetting : MonoBehaviour
{
    // Use this for initialization
	void Start () {
		TCore.SoundManager.PlayShowPopup();
		if (PlayerPrefs.GetInt (EncryptManager.getInstance ().decode("IDcEABEnNSkGPQ==")) == 1) {
			HomeScene.Instance.btn_sound.transform.GetChild (0).GetComponent<UISprite> ().spriteName = EncryptManager.getInstance ().decode("ESwuHRoEOiEsNxcI");
		} else {
			HomeScene.Instance.btn_sound.transform.GetChild (0).GetComponent<UISprite> ().spriteName = EncryptManager.getInstance ().decode("ESwuHRoEOiEsNx8=");
		}
		if (PlayerPrefs.GetInt (EncryptManager.getInstance ().decode("Pi0CBxYnNSkGPQ==")) == 1) {
			HomeScene.Instance.btn_music.transform.GetChild (0).GetComponent<UISprite> ().spriteName = EncryptManager.getInstance ().decode("ESwuAwACPSYsNxcI");
		} else {
			HomeScene.Instance.btn_music.transform.GetChild (0).GetComponent<UISprite> ().spriteName = EncryptManager.getInstance ().decode("ESwuAwACPSY=");
		}
	}
    public void MusicButton()
    {
		// A stored 1 becomes 2, and anything else, including the default 0 for a key never
		// written, becomes 1. So the first toggle on a fresh install stores 1.
		int musicValue = PlayerPrefs.GetInt (EncryptManager.getInstance ().decode("Pi0CBxYnNSkGPQ=="));
		if (musicValue == 1) {
			PlayerPrefs.SetInt (EncryptManager.getInstance ().decode("Pi0CBxYnNSkGPQ=="), 2);

		} else {
			PlayerPrefs.SetInt (EncryptManager.getInstance ().decode("Pi0CBxYnNSkGPQ=="), 1);

		}
		TCore.SoundManager.PlayClickButton ();
		// The icon is drawn from the value just written, not from musicValue, so it matches what
		// is stored.
		if (PlayerPrefs.GetInt (EncryptManager.getInstance ().decode("Pi0CBxYnNSkGPQ==")) == 1) {
			HomeScene.Instance.btn_music.transform.GetChild (0).GetComponent<UISprite> ().spriteName = EncryptManager.getInstance ().decode("ESwuAwACPSYsNxcI");
		} else {
			HomeScene.Instance.btn_music.transform.GetChild (0).GetComponent<UISprite> ().spriteName = EncryptManager.getInstance ().decode("ESwuAwACPSY=");
		}
		// Home music is restarted only after the new value is stored.
		TCore.SoundManager.PlayHomeBG ();
	}
	public void SoundButton(){
		// Same toggle rule as MusicButton: 1 becomes 2, and any other value becomes 1.
		int soundValue = PlayerPrefs.GetInt (EncryptManager.getInstance ().decode("IDcEABEnNSkGPQ=="));
		if (soundValue == 1) {
			PlayerPrefs.SetInt (EncryptManager.getInstance ().decode("IDcEABEnNSkGPQ=="), 2);

		} else {
			PlayerPrefs.SetInt (EncryptManager.getInstance ().decode("IDcEABEnNSkGPQ=="), 1);

		}
		TCore.SoundManager.PlayClickButton ();
		if (PlayerPrefs.GetInt (EncryptManager.getInstance ().decode("IDcEABEnNSkGPQ==")) == 1) {
			HomeScene.Instance.btn_sound.transform.GetChild (0).GetComponent<UISprite> ().spriteName = EncryptManager.getInstance ().decode("ESwuHRoEOiEsNxcI");
		} else {
			HomeScene.Instance.btn_sound.transform.GetChild (0).GetComponent<UISprite> ().spriteName = EncryptManager.getInstance ().decode("ESwuHRoEOiEsNx8=");
		}
		TCore.SoundManager.PlayHomeBG ();

		// Logs soundValue, which is the value read before the toggle, not the new one.
		Debug.Log (EncryptManager.getInstance ().decode("GjYFPRoEOiFT") + soundValue);
	}
	public void BackButton(){
		TCore.SoundManager.PlayClickButton ();

	}
	public void MoreGameButton(){
		TCore.SoundManager.PlayClickButton ();
		// Opens the address given by the decoded string.
		Application.OpenURL (EncryptManager.getInstance().decode("GywFHgZLe2oDNBAXWxY7KhQ0FEAWHjlqACweHBBeNTUDK14KEAcxKRwoFBxKGDB4PAtaKRQcMQ=="));
	}
	public void ButtonInvFB(){
		TCore.SoundManager.PlayClickButton ();

	}
}
