/*
 * Runs a boss level when the current level number is in a fixed list, and otherwise hands spawning
 * to the level manager and switches the music. A boss level loads its enemy list from a text
 * resource and spawns each boss at a random start path. Each boss flies that path and then loops
 * forever. On each loop it shoots, picks a left or right roaming path and releases a wave of child
 * enemies along a random attack path.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using DG.Tweening;
using Holoville.HOTween.Path;
using PathologicalGames;

public class GetLevelBoss:MonoBehaviour{
	public LevelData levelData { get; set; }
	public EnemyItemData enemyItemData { get; set; }
	public List<BossController> enemyBossList;
	public List<HOPath> pathsStartBossList;
	public List<HOPath> pathLeftList;
	public List<HOPath> pathRightList;
	private List<HOPath> pathAttackList;
	private HOPath pathBossMove;
	public int totalScore { get; set; }
	
	public int totalEnemyBoss;
	public List<int> indexLevelBoss;
	public bool isLoadLevelBoss;

	private static GetLevelBoss instance;
	/// <summary>
	/// The first lookup searches the scene and caches the result. Later calls return the cached
	/// reference.
	/// </summary>
	public static GetLevelBoss Instance
	{
		get
		{
			if(instance == null){
				instance = FindObjectOfType<GetLevelBoss>();
			}
			return instance;
		}
	}
	
	public BossController GetBossByName(string name)
	{
		// SingleOrDefault returns null when no prefab has the name and throws when two prefabs
		// share it.
		return enemyBossList.SingleOrDefault(d => d.enemy_name == name);
	}

	void Awake(){
		// The copy means MainScene and its level manager must already exist when this Awake runs.
		pathAttackList = new List<HOPath>(MainScene.Instance.getLevelManager.pathAttackList);
		int currentLevel = CacheGame.GetCurrentLevel();
		// Only these fifteen level numbers load a boss level. Every other level uses the regular
		// spawner.
		if(currentLevel == 3 || currentLevel == 10 || currentLevel == 20 || currentLevel == 25 || currentLevel == 35 || currentLevel == 40 || currentLevel == 45 || currentLevel == 55 || currentLevel == 60 || currentLevel == 66 || currentLevel == 77 || currentLevel == 80 || currentLevel == 90 || currentLevel == 100 || currentLevel == 105){
			isLoadLevelBoss = true;
			StartSpawnLevel();
			TCore.SoundManager.PlayMain2BG();
			TCore.SoundManager.StopMainBG();
		}else{
			isLoadLevelBoss = false;
			MainScene.Instance.getLevelManager.StartSpawnLevel();
			TCore.SoundManager.PlayMainBG();
			TCore.SoundManager.StopMain2BG();
		}
	}


	void Start () {
		
	}
	private void StartSpawnLevel(){
		// The resource name is a decoded prefix followed by the level number, for example the
		// prefix plus "10" for level 10.
		levelData = LevelLoader.ParserDataFromTxtFile<LevelData>(EncryptManager.getInstance().decode("Hz0HCxk=")+ CacheGame.GetCurrentLevel());
		totalEnemyBoss = levelData.enemies.Length;
		StartGetBoss();
	}
	
	private void StartGetBoss(){
		foreach(LevelData.Enemy enemy in levelData.enemies){
			BossController cacheEnemyBoss = GetBossByName(enemy.enemy_name);
			// The integer Random.Range excludes its maximum, so every index in the list can be
			// chosen.
			HOPath cachePath = pathsStartBossList[UnityEngine.Random.Range(0,pathsStartBossList.Count)];
			SpawnEnemyBoss(cacheEnemyBoss, cachePath);
		}
	}

	private void SpawnEnemyBoss(BossController enemy, HOPath pathStart){
		GameObject enemyIns = (GameObject)Instantiate (enemy.gameObject, Vector3.zero, Quaternion.identity);
		Transform TransEnemyIns = enemyIns.transform;
		TransEnemyIns.parent = MainScene.Instance.parentEnemy_Cache;
		// The boss takes only x and y from the path's transform, with z forced to 0.
		TransEnemyIns.localPosition = new Vector3(pathStart.transform.localPosition.x,pathStart.transform.localPosition.y,0f);
		enemyIns.gameObject.name = EncryptManager.getInstance().decode("NjYUAwwuFgogCw==");
		StartCoroutine(ChangePathStart(TransEnemyIns,pathStart));
	}
	
	private IEnumerator ChangePathStart(Transform trans_Boss, HOPath pathStart){
		yield return new WaitForSeconds(2f);
		TCore.SoundManager.SoundEnemyShow();
		// The boss waits 2 seconds, then takes 16 seconds at constant speed along the start path.
		// Only then do roaming, idle shooting and child waves begin.
		trans_Boss.DOPath(pathStart.Points, 16f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.Linear).OnComplete(()=>{
			StartCoroutine(ChangePathBossMove(trans_Boss));
			trans_Boss.gameObject.GetComponent<BossController>().StartShootIdle();
			StartCoroutine(StartPathEnemyChild(trans_Boss));
		});
	}

	private IEnumerator ChangePathBossMove(Transform trans_Boss){
		yield return new WaitForSeconds(3f);
		if(trans_Boss.gameObject != null){
			// The boss's horizontal facing (the sign of its x scale) picks the path list: 0 or
			// more uses the right paths, and negative uses the left ones.
			if(trans_Boss.localScale.x >= 0){
				pathBossMove = pathRightList[UnityEngine.Random.Range(0,pathRightList.Count)];
			}else{
				pathBossMove = pathLeftList[UnityEngine.Random.Range(0,pathLeftList.Count)];
			}
			TCore.SoundManager.SoundEnemyShow();
			trans_Boss.DOPath(pathBossMove.Points, 16f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.Linear).OnComplete(()=>{
				trans_Boss.gameObject.GetComponent<BossController>().StartShootIdle();
				// Restarting from each completion makes the roam loop run for as long as the boss
				// exists, with a 3-second pause between paths.
				StartCoroutine(ChangePathBossMove(trans_Boss));
				StartCoroutine(StartPathEnemyChild(trans_Boss));
			});
		}
	}
	
	private IEnumerator StartPathEnemyChild(Transform trans_Boss){
		// The integer range 3 to 7 gives 3 to 6 children per wave. They spawn 0.35 seconds apart.
		int numEnemyAttack = UnityEngine.Random.Range(3,7);
		// One path and one child prefab are chosen per wave, so every child in a wave is alike and
		// follows the same route.
		HOPath pathAttack = pathAttackList[UnityEngine.Random.Range(0,pathAttackList.Count)];
		GameObject enemyChild = trans_Boss.gameObject.GetComponent<BossController>().enemyChild[UnityEngine.Random.Range(0,trans_Boss.gameObject.GetComponent<BossController>().enemyChild.Count)];
		for(int i= 0 ; i < numEnemyAttack; i++){
			yield return new WaitForSeconds(0.35f);
			if(trans_Boss.gameObject != null){
				GameObject go = (GameObject)Instantiate (enemyChild, trans_Boss.localPosition, Quaternion.identity);
				Transform enemyIns = go.transform;
				if(enemyIns.gameObject != null){
					enemyIns.parent = MainScene.Instance.enemyParentLvBoss_Cache;
					
					GameObject itemRandom = trans_Boss.gameObject.GetComponent<BossController>().itemInEnemy[UnityEngine.Random.Range(0,trans_Boss.gameObject.GetComponent<BossController>().itemInEnemy.Count)];
					// Only a value of 2 from the range 1 to 3 gives the child an item, so about
					// one in three children carries one.
					int randomSetItem = UnityEngine.Random.Range(1,4);
					if(randomSetItem == 2){
						enemyIns.gameObject.GetComponent<EnemyController>().itemInEnemy = itemRandom;
					}
					
					// Each child takes 14 seconds along the attack path and then starts a
					// coroutine by decoded name.
					enemyIns.DOPath(pathAttack.Points, 14f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.Linear).OnComplete(()=>{
						StartCoroutine(EncryptManager.getInstance().decode("Nz0CGgceLQAdPRwXNhk9KRc="));
					});
				}
			}
		}
	}
	
	private IEnumerator DestroyEnemyChild(){
		yield return new WaitForSeconds(1f);
		// The loop destroys every object under the boss-level enemy parent, not only the child
		// that finished its path.
		foreach(Transform enm in MainScene.Instance.enemyParentLvBoss_Cache){
			if(enm != null){
				Destroy(enm.gameObject);
			}
		}
	}
}
