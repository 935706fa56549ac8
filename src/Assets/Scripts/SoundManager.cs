/*
 * Plays music and sound effects through one manager that survives scene loads. Each public method
 * passes its own name to PlaySound, PlayMusic or StopMusic, and GetClip finds the clip with that
 * name, so clips must be named after their play methods. Two stored PlayerPrefs flags turn sound
 * and music off when they are set to 1.
 */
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
			// A later copy, for example from reloading a scene that contains one, destroys itself
			// and leaves the first manager in place.
			if (Instance != this) {
				Destroy(gameObject);
				return;
			}
			DontDestroyOnLoad(gameObject);
		}

		/// <summary>
		/// The clip named after the method that plays it, or null where there is none.
		/// </summary>
		private static AudioClip GetClip(string name){
			// The first clip with the name wins, and no match gives null.
			foreach(AudioClip clip in Instance.clips){
				if(clip.name == name){
					return clip;
				}
			}
			return null;
		}

		private static void PlaySound(string name){
			// Any value but 1 lets the sound play, including a missing key, since GetInt then
			// gives 0.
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
			// Only the named track is stopped, so StopMainBG leaves other music playing.
			if(Instance.musicSource.clip != null && Instance.musicSource.clip.name == name){
				Instance.musicSource.Stop();
			}
		}

		public static void PlayHomeBG(){ PlayMusic(nameof(PlayHomeBG)); }
		public static void PlayMainBG(){ PlayMusic(nameof(PlayMainBG)); }
		/// <summary>
		/// Stop methods pass the name of their play method, which is the clip's name.
		/// </summary>
		public static void StopMainBG(){ StopMusic(nameof(PlayMainBG)); }
		public static void PlayMain2BG(){ PlayMusic(nameof(PlayMain2BG)); }
		public static void StopMain2BG(){ StopMusic(nameof(PlayMain2BG)); }
		public static void PlayClickButton(){ PlaySound(nameof(PlayClickButton)); }
		public static void PlayShowPopup(){ PlaySound(nameof(PlayShowPopup)); }
		public static void PlayGameWin(){ PlaySound(nameof(PlayGameWin)); }
		public static void SoundBullet_Enemy(){ PlaySound(nameof(SoundBullet_Enemy)); }
		public static void SoundEnemyDie(){ PlaySound(nameof(SoundEnemyDie)); }
		public static void SoundEnemyShow(){ PlaySound(nameof(SoundEnemyShow)); }
		public static void SoundBossDie(){ PlaySound(nameof(SoundBossDie)); }
		public static void SoundPlayerShow(){ PlaySound(nameof(SoundPlayerShow)); }
		public static void SoundPlayer_Enemy(){ PlaySound(nameof(SoundPlayer_Enemy)); }
		public static void SoundPlayer_Item(){ PlaySound(nameof(SoundPlayer_Item)); }
		public static void SoundPlayerDie(){ PlaySound(nameof(SoundPlayerDie)); }
		public static void SoundGameLose(){ PlaySound(nameof(SoundGameLose)); }
		public static void SoundScore(){ PlaySound(nameof(SoundScore)); }
		public static void SoundHightScore(){ PlaySound(nameof(SoundHightScore)); }
	}
}
