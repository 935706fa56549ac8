/*
 * Holds the play scene's shared state and popups: the enemy parents, the camera's left and right
 * world edges, the score and the seconds played. Instance finds the first MainScene and caches it.
 * Awake fills the cached transforms and edges, which LevelManager reads when it places enemies.
 */
using UnityEngine;
using System.Collections;

public class MainScene : MonoBehaviour {
	public bool isFinishLevel;
	public int numEnemyBulletShow;
	public LevelManager getLevelManager;
	public GetLevelBoss getLevelBoss;

	public GameObject popupGameWin;
	public GameObject popupGameLose;
	public GameObject popupPause;
	public GameObject cameraRoot;

	public GameObject parentEnemy;
	public GameObject enemyParentLvBoss;
	public Transform parentEnemy_Cache;
	public Transform enemyParentLvBoss_Cache;
	public float posLeftX_Cache;
	public float posRightX_Cache;

	public GameObject player1Prefab;
	public GameObject player2Prefab;
	public GameObject player3Prefab;
	public GameObject player4Prefab;
	public GameObject player5Prefab;
	public GameObject player6Prefab;
	public ReloadPlayer reloadPlayer;

	public tk2dClippedSprite tk2dClippedHpPlayer;
	public UILabel lHpPlayer;
	public UILabel lnumLifePlayer;

	public int numBulletPlayerUse;
	public int numScore;
	public int timePlay;

	private static MainScene _instance;
	public static MainScene Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<MainScene>();
			}
			return _instance;
		}
	}

	void Awake () {
		// The time scale is global and ButtonPause sets it to 0, so each new play scene resets it.
		Time.timeScale = 1f;
		parentEnemy_Cache = parentEnemy.transform;
		enemyParentLvBoss_Cache = enemyParentLvBoss.transform;
		Camera cmr = reloadPlayer.tk2dCameraMain.GetComponent<Camera>();
		// Screen x 0 and Screen.width map to the world x of the camera's left and right edges.
		posLeftX_Cache = cmr.ScreenToWorldPoint(Vector3.zero).x;
		posRightX_Cache = cmr.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
	}

	void Start () {
		CacheGame.SetToSelectScene(2);
		lnumLifePlayer.text = EncryptManager.getInstance().decode("") + CacheGame.GetNumberLifePlayer();
		StartCoroutine(nameof(AddTimePlay));
	}

	IEnumerator AddTimePlay(){
		while(true){
			// WaitForSeconds uses scaled time, so while the game is paused the count stops.
			yield return new WaitForSeconds(1f);
			if(isFinishLevel){
				break;
			}
			timePlay++;
		}
	}

	public void StartAddScore(int score){
		numScore += score;
	}

	public void StartShowPopupWin(){
		popupGameWin.SetActive(true);
	}

	public void StartShowPopupLose(){
		popupGameLose.SetActive(true);
	}

	public void ButtonPause(){
		TCore.SoundManager.PlayShowPopup();
		Time.timeScale = 0;
		cameraRoot.SetActive(true);
		popupPause.SetActive(true);
	}
}
