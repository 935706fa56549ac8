/*
 * Drives one enemy in the plane shooter. It tracks the enemy's hit points, fires pooled bullets
 * from timed coroutines, and on death updates the level state held by MainScene's level manager.
 * Start fixes the enemy's slot in listEnemyShow and starts two coroutines by name, and
 * StartAddTimeEnemyDie starts another. The fire coroutines share
 * MainScene.Instance.numEnemyBulletShow with every enemy, and they only spawn while it is below a
 * cap worked out from the saved bullet settings and the level. updateHP handles death: it awards
 * score, spawns the effect and any drop, then destroys the object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween.Path;
using PathologicalGames;

public class EnemyController : MonoBehaviour {
	public string enemy_name;
	
	/// <summary>
	/// Gets or sets the total enemy. Geting from gamedata total enemy
	/// </summary>
	/// <value>The total enemy.</value>
	public int enemyNum;

	/// <summary>
	/// Gets or sets the index in list enemy.
	/// </summary>
	/// <value>The index in list enemy.</value>
	public int indexInListEnemy;
	public HOPath pathBackPoin;
	public HOPath pathPoinToAttack;
	public bool isCompletePoin;

	public int numberChoose;

	public GameObject itemInEnemy;
	public string aniName;

	private Transform transformCache;
	private int timeEnemyDie;

	public Sprite s1Bullet;
	public Sprite s3Bullet;
	public Sprite s5Bullet;

	public int numBulletEnemyAddLevel;
	public int numBulletEnemyMax;
	private float gocbanOneBullet;

	void Awake () {
		// Integer division, so every 20 levels add one to the bullet caps below; for example,
		// level 45 gives 2.
		numBulletEnemyAddLevel = (CacheGame.GetCurrentLevel()) / 20;
		transformCache = gameObject.transform;
		hpStart = hp;
	}

	void Start () {
		// Slot in listEnemyShow: enemyNum counts from 1, so subtract 1 and then the number of
		// enemies already removed. For example, enemyNum 5 with totalEnemyStart 10 and totalEnemy
		// 8 gives 4 - 2 = 2.
		indexInListEnemy = (enemyNum-1) - (MainScene.Instance.getLevelManager.totalEnemyStart - MainScene.Instance.getLevelManager.totalEnemy) ;
		// Integer Random.Range excludes its upper bound, so this is 1 or 2.
		numberChoose = UnityEngine.Random.Range(1,3);
		// StartCoroutine with a string starts the method of that name on this component, here the
		// decoded text. Such coroutines stop when the object is destroyed.
		StartCoroutine(EncryptManager.getInstance().decode("NjYUAwwiPCocLA=="));
		StartCoroutine(EncryptManager.getInstance().decode("NjYUAwwiPCocLDUBABM4IA=="));
	}

	/// <summary>
	/// Starts the add time enemy die.
	/// </summary>
	public void StartAddTimeEnemyDie(){
		StartCoroutine(EncryptManager.getInstance().decode("MjwVOhwcMQAdPRwXMRgx"));
	}

	public float hp;
	private float hpStart;
	public float power;
	public int numScore;
	/// <summary>
	/// Updates the HP, destroy enemy.
	/// </summary>
	/// <param name="hpMinus">Hp minus.</param>
	public void updateHP(float hpMinus){
		// Stops a hit that lands after death from scoring or removing the enemy a second time.
		if (hp <= 0) return;
		hp -= hpMinus;
		if (hp <= 0) {
			// Range(1,10) yields 1 to 9, so the award is numScore less a small random amount.
			int numScoreChange = numScore - UnityEngine.Random.Range(1,10);
			MainScene.Instance.StartAddScore(numScoreChange);
			TCore.SoundManager.SoundEnemyDie();

			Transform enemyDieIns = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(EncryptManager.getInstance().decode("Nj4XCxYFCwAdPRwXMRgxdw=="), Vector3.zero,Quaternion.identity );
			// z = 10 matches the depth used for spawned bullets.
			enemyDieIns.localPosition = new Vector3(transformCache.localPosition.x ,transformCache.localPosition.y ,10f);
			enemyDieIns.gameObject.GetComponent<EffectManager>().StartHide();
			// Outside a boss level, the enemy's entries in the level manager must be undone.
			if(!MainScene.Instance.getLevelBoss.isLoadLevelBoss){
				// RemoveAt shifts later entries down by one, so the loop below decrements the
				// stored index of each tagged enemy past this one. For example, removing index 2
				// turns index 3 into 2.
				MainScene.Instance.getLevelManager.listEnemyShow.RemoveAt(indexInListEnemy);
				MainScene.Instance.getLevelManager.totalEnemy--;
				GameObject[] GetArrayEnemy = GameObject.FindGameObjectsWithTag(EncryptManager.getInstance().decode("FjYUAww="));
				foreach(GameObject ojb in GetArrayEnemy){
					if(ojb.GetComponent<EnemyController>().indexInListEnemy > indexInListEnemy){
						ojb.GetComponent<EnemyController>().indexInListEnemy--;
					}
				}
				// An enemy that had reached its point was counted in numEnemyComplete, so it
				// leaves that count too.
				if(isCompletePoin){
					MainScene.Instance.getLevelManager.numEnemyComplete--;
				}
				if(itemInEnemy != null){
					Instantiate(itemInEnemy, gameObject.transform.localPosition ,Quaternion.identity);
				}
				// Shows the win popup once the last enemy is gone, unless the level has already
				// finished.
				if(MainScene.Instance.getLevelManager.totalEnemy <= 0 && !MainScene.Instance.isFinishLevel){
					MainScene.Instance.StartShowPopupWin();
				}
				// When every remaining enemy has reached its point and no attack has begun, the
				// group starts its path to attack.
				if(MainScene.Instance.getLevelManager.totalEnemy == MainScene.Instance.getLevelManager.numEnemyComplete && !MainScene.Instance.getLevelManager.isStartAttack){
					MainScene.Instance.getLevelManager.StartPathToAttack();
				}
			}else{
				// In a boss level, only the drop is spawned, at 0.8 scale, and the level manager's
				// counts are left alone.
				if(itemInEnemy != null){
					GameObject itemFrefab=(GameObject)Instantiate(itemInEnemy, gameObject.transform.localPosition ,Quaternion.identity);
					itemFrefab.transform.localScale = new Vector3(0.8f,0.8f,1f);
				}
			}
			Destroy(gameObject);
		}
	}

	public float posLeftShoot;
	public float posRightShoot;
	
	/// <summary>
	/// Counts whole seconds alive into timeEnemyDie and ends once hp reaches zero.
	/// </summary>
	IEnumerator AddTimeEnemyDie(){
		while(true){
			yield return new WaitForSeconds(1f);
			timeEnemyDie ++;
			if(hp <= 0){
				break;
			}
		}
	}
	
	/// <summary>
	/// Fires a single aimed shot every 1.6 seconds while the enemy is inside the horizontal
	/// shooting bounds, has not reached its point, and is at y of at least -3.
	/// </summary>
	IEnumerator EnemyShoot(){
		while(true){
			yield return new WaitForSeconds(1.6f);
			if(transformCache.localPosition.x >= MainScene.Instance.posLeftX_Cache){
				if(transformCache.localPosition.x <= MainScene.Instance.posRightX_Cache && !isCompletePoin){
					if(transformCache.localPosition.y >= -3){
						// Cap by saved bullet settings: 8 when neither number nor type is 1, 5
						// when just one of them is 1, and 3 when both are.
						if(CacheGame.GetNumberBulletShoot() != 1 && CacheGame.GetTypeBullet() != 1){
							numBulletEnemyMax = 8;
						}else if(CacheGame.GetNumberBulletShoot() != 1 || CacheGame.GetTypeBullet() != 1){
							numBulletEnemyMax = 5;
						}else{
							numBulletEnemyMax = 3;
						}
						numBulletEnemyMax += numBulletEnemyAddLevel;
						// Levels 10, 40, 70 and so on raise the cap by 3.
						if(CacheGame.GetCurrentLevel() % 30 == 10 ){
							numBulletEnemyMax += 3;
						}
						// numEnemyBulletShow is shared by all enemies, so the cap limits enemy
						// bullets across the whole wave.
						if(MainScene.Instance.numEnemyBulletShow < numBulletEnemyMax){
							Transform enemyBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(EncryptManager.getInstance().decode("ES0dAhAFESsWNQg="), Vector3.zero,Quaternion.identity );
							enemyBulletIns.localScale = new Vector3(0.86f, 0.86f, 1);
							enemyBulletIns.localPosition = new Vector3(transformCache.localPosition.x ,transformCache.localPosition.y ,10f);
							enemyBulletIns.gameObject.GetComponent<SpriteRenderer>().sprite = s1Bullet;
							MainScene.Instance.numEnemyBulletShow ++;
							
							Vector3 posGunOrigi = new Vector3(transformCache.localPosition.x,transformCache.localPosition.y,0f);
							// The target x is shifted toward the centre. For example, an enemy at
							// x = -3 with an offset of -1 aims at x = -2, five units below.
							if(transformCache.localPosition.x <= 0){
								gocbanOneBullet = UnityEngine.Random.Range(-2f,0f);
							}else{
								gocbanOneBullet = UnityEngine.Random.Range(0f,2f);
							}
							Vector3 posGun = new Vector3(transformCache.localPosition.x - (gocbanOneBullet),transformCache.localPosition.y - 5f,0f);
							Quaternion rotGun = Quaternion.LookRotation(posGun-posGunOrigi, transform.TransformDirection(Vector3.forward));
							// Only the z and w parts are kept, so the bullet turns within the 2D
							// plane.
							enemyBulletIns.rotation = new Quaternion (0, 0, rotGun.z, rotGun.w );
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Fires a spread volley every 2.8 seconds with lower caps than EnemyShoot: 4, 2 or 1 by the
	/// same settings. It adds the level bonus, plus 4 on levels where level % 30 is 10.
	/// </summary>
	IEnumerator EnemyShootDouble(){
		while(true){
			yield return new WaitForSeconds(2.8f);
			if(CacheGame.GetNumberBulletShoot() != 1 && CacheGame.GetTypeBullet() != 1){
				numBulletEnemyMax = 4;
			}else if(CacheGame.GetNumberBulletShoot() != 1 || CacheGame.GetTypeBullet() != 1){
				numBulletEnemyMax = 2;
			}else{
				numBulletEnemyMax = 1;
			}
			numBulletEnemyMax += numBulletEnemyAddLevel;
			if(CacheGame.GetCurrentLevel() % 30 == 10 ){
				numBulletEnemyMax += 4;
			}
			if(transformCache.localPosition.x >= MainScene.Instance.posLeftX_Cache){
				if(transformCache.localPosition.x <= MainScene.Instance.posRightX_Cache && !isCompletePoin){
					if(transformCache.localPosition.y >= -2.5f){
						// The cap is checked once per volley, so a whole volley is added even when
						// the count is just below it.
						if(MainScene.Instance.numEnemyBulletShow < numBulletEnemyMax){
							// Gives values 1 to 4. A 1 or 3 picks the seven-bullet spread (half
							// the time); otherwise it fires the three-bullet spread.
							int numberBullet = UnityEngine.Random.Range(1,5);
							if(numberBullet == 1 || numberBullet == 3 ){
								Vector3 posGunOrigi = new Vector3(transformCache.localPosition.x,transformCache.localPosition.y,0f);
								for(int i=-3;i<4;i++){
									float gocbanY;
									if(i<= 0){
										// The drop shrinks toward the edges: i from -3 to 3 gives
										// 0.7, 1.4, 2.1, 2.8, 2.1, 1.4, 0.7. Outer bullets, aimed
										// i units across, therefore fly flatter.
										gocbanY = (i+4f)*0.7f;
									}else{
										gocbanY = (-i+4f)*0.7f;
									}
									Transform enemyBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(EncryptManager.getInstance().decode("ES0dAhAFESsWNQg="), Vector3.zero,Quaternion.identity );
									enemyBulletIns.localScale = new Vector3(0.6f, 0.6f, 1);
									enemyBulletIns.localPosition = new Vector3(transformCache.localPosition.x ,transformCache.localPosition.y ,10f);
									enemyBulletIns.gameObject.GetComponent<SpriteRenderer>().sprite = s5Bullet;
									MainScene.Instance.numEnemyBulletShow ++;
									Vector3 posGun = new Vector3(transformCache.localPosition.x - (i),transformCache.localPosition.y - gocbanY,0f);
									Quaternion rotGun = Quaternion.LookRotation(posGun-posGunOrigi, transform.TransformDirection(Vector3.forward));
									enemyBulletIns.rotation = new Quaternion (0, 0, rotGun.z, rotGun.w );
								}
							}else{
								Vector3 posGunOrigi = new Vector3(transformCache.localPosition.x,transformCache.localPosition.y,0f);
								for(int i=-1;i<2;i++){
									float gocbanY;
									if(i<= 0){
										// For i = -1, 0, 1 the drop is 2.8, 3.5, 2.8, a narrower
										// fan than the seven-bullet one.
										gocbanY = (i+5f)*0.7f;
									}else{
										gocbanY = (-i+5f)*0.7f;
									}
									Transform enemyBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(EncryptManager.getInstance().decode("ES0dAhAFESsWNQg="), Vector3.zero,Quaternion.identity );
									enemyBulletIns.localScale = new Vector3(0.6f, 0.6f, 1);
									enemyBulletIns.localPosition = new Vector3(transformCache.localPosition.x ,transformCache.localPosition.y ,10f);
									enemyBulletIns.gameObject.GetComponent<SpriteRenderer>().sprite = s3Bullet;
									MainScene.Instance.numEnemyBulletShow ++;
									Vector3 posGun = new Vector3(transformCache.localPosition.x - (i),transformCache.localPosition.y - gocbanY,0f);
									Quaternion rotGun = Quaternion.LookRotation(posGun-posGunOrigi, transform.TransformDirection(Vector3.forward));
									enemyBulletIns.rotation = new Quaternion (0, 0, rotGun.z, rotGun.w );
								}
							}
						}
					}
				}
			}
		}
	}

}
