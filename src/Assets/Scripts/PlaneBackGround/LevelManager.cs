/*
 * Spawns a level's enemies, then sends them on repeated attack runs. StartSpawnLevel reads one
 * level file as both LevelData and EnemyItemData and starts a SpawnEnemy coroutine for each entry.
 * Every finished flight calls EnemyToPoin, which counts arrivals in numEnemyComplete. When that
 * count equals totalEnemy and no round is running, PathToAttack flies the arrived enemies out one
 * by one and back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Holoville.HOTween.Path;

public class LevelManager : MonoBehaviour {
	public LevelData levelData { get; set; }
	public EnemyItemData enemyItemData { get; set; }
	public List<EnemyController> enemyList;
	public List<HOPath> pathsStartList;
	public List<HOPath> pathAttackList;
	public List<GameObject> itemList;

	public int totalEnemyStart;
	public int totalEnemy;
	public int numEnemyComplete;
	public bool isStartAttack;
	public List<EnemyController> listEnemyShow = new List<EnemyController>();
	private int enemyNum;

	public EnemyController GetEnemyByName(string name)
	{
		// No match gives null, and two matches make SingleOrDefault throw; the two lookups below
		// behave the same way.
		return enemyList.SingleOrDefault(d => d.enemy_name == name);
	}

	public HOPath GetPathByName(string name)
	{
		return pathsStartList.SingleOrDefault(d => d.name == name);
	}

	public GameObject GetItemByName(string name)
	{
		return itemList.SingleOrDefault(d => d.name == name);
	}

	/// <summary>
	/// Reads the current level's file and spawns each entry's enemies after its time.
	/// </summary>
	public void StartSpawnLevel(){
		string levelFile = EncryptManager.getInstance().decode("Hz0HCxk=") + CacheGame.GetCurrentLevel();
		levelData = LevelLoader.ParserDataFromTxtFile<LevelData>(levelFile);
		enemyItemData = LevelLoader.ParserDataFromTxtFile<EnemyItemData>(levelFile);
		totalEnemyStart = 0;
		foreach(LevelData.Enemy enemy in levelData.enemies){
			// Entries with number "3" and "5" give 8, and non-numeric text throws here.
			totalEnemyStart += int.Parse(enemy.number);
		}
		totalEnemy = totalEnemyStart;
		foreach(LevelData.Enemy enemy in levelData.enemies){
			// All coroutines start together, so each entry's time counts from this call, not from
			// the previous entry.
			StartCoroutine(SpawnEnemy(enemy));
		}
	}

	private IEnumerator SpawnEnemy(LevelData.Enemy enemy){
		yield return new WaitForSeconds(enemy.time);
		EnemyController cacheEnemy = GetEnemyByName(enemy.enemy_name);
		HOPath cachePath = GetPathByName(enemy.pathStart);
		TCore.SoundManager.SoundEnemyShow();
		for(int i = 0; i < int.Parse(enemy.number); i++){
			// Enemies of one entry sit 0.8 units apart: three of them get x 0, 0.8 and 1.6. Each
			// path point below gets the same shift, so they fly the path in a row.
			Vector3 offset = new Vector3(i * 0.8f, 0f, 0f);
			GameObject enemyIns = (GameObject)Instantiate(cacheEnemy.gameObject, Vector3.zero, Quaternion.identity);
			Transform transEnemyIns = enemyIns.transform;
			transEnemyIns.parent = MainScene.Instance.parentEnemy_Cache;
			transEnemyIns.localPosition = cachePath.transform.localPosition + offset;
			EnemyController enemyScript = enemyIns.GetComponent<EnemyController>();
			// enemyNum is never reset, so it numbers enemies from 1 across all entries in spawn
			// order. EnemyItem.numEnemy is matched against it, and when several items match, the
			// last one wins.
			enemyNum++;
			enemyScript.enemyNum = enemyNum;
			enemyScript.pathBackPoin = cachePath;
			listEnemyShow.Add(enemyScript);
			if(enemyItemData.listEnemyItem != null){
				foreach(EnemyItemData.EnemyItem item in enemyItemData.listEnemyItem){
					if(item.numEnemy == enemyNum){
						enemyScript.itemInEnemy = GetItemByName(item.item_name);
					}
				}
			}
			Vector3[] points = cachePath.Points.Select(p => p + offset).ToArray();
			transEnemyIns.DOPath(points, 5f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.Linear).OnComplete(()=>{
				EnemyToPoin(enemyScript);
			});
		}
	}

	private void EnemyToPoin(EnemyController enemyScript){
		enemyScript.isCompletePoin = true;
		numEnemyComplete++;
		// The flag keeps enemies that return during a round from starting a second round.
		if(numEnemyComplete == totalEnemy && !isStartAttack){
			StartPathToAttack();
		}
	}

	/// <summary>
	/// The enemies at their points leave, one after another, along an attack path and fly back to their points.
	/// </summary>
	public void StartPathToAttack(){
		isStartAttack = true;
		StartCoroutine(nameof(PathToAttack));
	}

	private IEnumerator PathToAttack(){
		// The loop walks a copy because the list may change during the waits.
		foreach(EnemyController enemyScript in new List<EnemyController>(listEnemyShow)){
			yield return new WaitForSeconds(0.6f);
			// Destroyed enemies compare equal to null and are skipped, but each still costs its
			// 0.6 s wait.
			if(enemyScript != null && enemyScript.isCompletePoin){
				Transform transEnemy = enemyScript.transform;
				enemyScript.pathPoinToAttack = pathAttackList[UnityEngine.Random.Range(0, pathAttackList.Count)];
				enemyScript.isCompletePoin = false;
				numEnemyComplete--;
				Vector3[] points = enemyScript.pathPoinToAttack.Points.Concat(new Vector3[]{ transEnemy.localPosition }).ToArray();
				transEnemy.DOPath(points, 8f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.Linear).OnComplete(()=>{
					EnemyToPoin(enemyScript);
				});
			}
		}
		isStartAttack = false;
		// Returns during the loop could not start a round while the flag was set, so this catches
		// the case where all are already back, for example when none was sent. totalEnemy > 0
		// keeps an empty level, where 0 == 0, from looping.
		if(numEnemyComplete == totalEnemy && totalEnemy > 0){
			StartPathToAttack();
		}
	}
}
