using UnityEngine;

namespace TCore
{
	public class SoundManager : MonoBehaviour {
		public AudioSource musicSource;
		public AudioSource soundSource;
		public AudioClip[] clips;

		private static SoundManager _instance;
		public static SoundManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = FindObjectOfType<SoundManager>();
				}
				return _instance;
			}
		}

		void Awake () {
			if (Instance != this) {
				Destroy(gameObject);
				return;
			}
			DontDestroyOnLoad(gameObject);
		}

		private static AudioClip GetClip(string name){
			foreach(AudioClip clip in Instance.clips){
				if(clip.name == name){
					return clip;
				}
			}
			return null;
		}

		private static void PlaySound(string name){
			if(PlayerPrefs.GetInt(EncryptManager.getInstance().decode("IDcEABEnNSkGPQ==")) != 1){
				Instance.soundSource.PlayOneShot(GetClip(name));
			}
		}

		private static void PlayMusic(string name){
			if(PlayerPrefs.GetInt(EncryptManager.getInstance().decode("Pi0CBxYnNSkGPQ==")) == 1){
				Instance.musicSource.Stop();
			}else if(!Instance.musicSource.isPlaying || Instance.musicSource.clip.name != name){
				Instance.musicSource.clip = GetClip(name);
				Instance.musicSource.loop = true;
				Instance.musicSource.Play();
			}
		}

		private static void StopMusic(string name){
			if(Instance.musicSource.clip != null && Instance.musicSource.clip.name == name){
				Instance.musicSource.Stop();
			}
		}

		public static void PlayHomeBG(){ PlayMusic(EncryptManager.getInstance().decode("GzccCzc2")); }
		public static void PlayMainBG(){ PlayMusic(EncryptManager.getInstance().decode("HjkYADc2")); }
		public static void StopMainBG(){ StopMusic(EncryptManager.getInstance().decode("HjkYADc2")); }
		public static void PlayMain2BG(){ PlayMusic(EncryptManager.getInstance().decode("HjkYAEczEw==")); }
		public static void StopMain2BG(){ StopMusic(EncryptManager.getInstance().decode("HjkYAEczEw==")); }
		public static void PlayClickButton(){ PlaySound(EncryptManager.getInstance().decode("EDQYDR4zITEHNx8=")); }
		public static void PlayShowPopup(){ PlaySound(EncryptManager.getInstance().decode("ADAeGSUeJDAD")); }
		public static void PlayGameWin(){ PlaySound(EncryptManager.getInstance().decode("FDkcCyIYOg==")); }
		public static void SoundBullet_Enemy(){ PlaySound(EncryptManager.getInstance().decode("ES0dAhAFESsWNQg=")); }
		public static void SoundEnemyDie(){ PlaySound(EncryptManager.getInstance().decode("FjYUAww1PSA=")); }
		public static void SoundEnemyShow(){ PlaySound(EncryptManager.getInstance().decode("FjYUAwwiPCoE")); }
		public static void SoundBossDie(){ PlaySound(EncryptManager.getInstance().decode("ETcCHTEYMQ==")); }
		public static void SoundPlayerShow(){ PlaySound(EncryptManager.getInstance().decode("AzQQFxADBy0cLw==")); }
		public static void SoundPlayer_Enemy(){ PlaySound(EncryptManager.getInstance().decode("AzQQFxADESsWNQg=")); }
		public static void SoundPlayer_Item(){ PlaySound(EncryptManager.getInstance().decode("AzQQFxADHTEWNQ==")); }
		public static void SoundPlayerDie(){ PlaySound(EncryptManager.getInstance().decode("AzQQFxADECwW")); }
		public static void SoundGameLose(){ PlaySound(EncryptManager.getInstance().decode("FDkcCzkeJyA=")); }
		public static void SoundScore(){ PlaySound(EncryptManager.getInstance().decode("ADseHBA=")); }
		public static void SoundHightScore(){ PlaySound(EncryptManager.getInstance().decode("GzEWBiYSOzcW")); }
	}
}
