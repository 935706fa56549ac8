/*
 * Drives the player ship. Awake caches the local offsets of five muzzle transforms. AddBullet
 * loops every 0.22 s: it refreshes the pooled bullet prefab names from the stored bullet type,
 * then spawns one bullet, two bullets, or a centre bullet plus a delayed side pair, depending on
 * the stored bullet count. Trigger contacts with damaging tags go through UpdateHpPlayer, but only
 * while isShowShield is false; an item contact applies the item and may restart the shield timer.
 * UpdateHpPlayer keeps MainScene's clipped HP bar and label in step, and on death resets the
 * stored power-ups, spends a life and either shows the lose popup or asks reloadPlayer to respawn.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames; 

public class PlayerController : MonoBehaviour {
	public int indexPlayer;
	public float hp;
	/// <summary>
	/// Starting hp, captured in Start and used as the denominator for the HP bar ratio and the
	/// percentage label.
	/// </summary>
	float totalHp;

	public GameObject shieldStart;

	public Transform posAddBullet1;
	public Transform posAddBullet21;
	public Transform posAddBullet22;
	public Transform posAddBullet31;
	public Transform posAddBullet33;

	/// <summary>
	/// Muzzle offsets cached once, so each spawn adds them to the player's current local position
	/// instead of reading the muzzle transforms again.
	/// </summary>
	private float posAdd1X_Cache;
	private	float posAdd21X_Cache;
	private	float posAdd22X_Cache;
	private	float posAdd31X_Cache;
	private	float posAdd33X_Cache;

	private	float posAdd1Y_Cache;
	private	float posAdd21Y_Cache;
	private	float posAdd22Y_Cache;
	private	float posAdd31Y_Cache;
	private	float posAdd33Y_Cache;

	public string nameBulletDefault1;
	public string nameBulletDefault3;
	private string nameOneBullet;
	private string nameThreeBullet;

	/// <summary>
	/// Clip rectangle for the HP bar; UpdateHpPlayer keeps x between -1 (empty) and 0 (full).
	/// </summary>
	private Rect rect;
	private Transform playerTrans_Cache;
	/// <summary>
	/// While true, enemy bullets, enemies and the fixed-damage tag cause no damage; it starts true,
	/// so the player is protected until a shield coroutine clears it.
	/// </summary>
	private bool isShowShield = true;

	/// <summary>
	/// Every muzzle field is dereferenced here, so each must be assigned before the object wakes.
	/// </summary>
	void Awake()
	{
		posAdd1X_Cache = posAddBullet1.transform.localPosition.x;
		posAdd21X_Cache	= posAddBullet21.transform.localPosition.x;
		posAdd22X_Cache	= posAddBullet22.transform.localPosition.x;
		posAdd31X_Cache	= posAddBullet31.transform.localPosition.x;
		posAdd33X_Cache	= posAddBullet33.transform.localPosition.x;

		posAdd1Y_Cache = posAddBullet1.transform.localPosition.y;
		posAdd21Y_Cache	= posAddBullet21.transform.localPosition.y;
		posAdd22Y_Cache	= posAddBullet22.transform.localPosition.y;
		posAdd31Y_Cache	= posAddBullet31.transform.localPosition.y;
		posAdd33Y_Cache	= posAddBullet33.transform.localPosition.y;

		playerTrans_Cache = gameObject.transform;
	}

	void Start () {
		rect = new Rect (1f, 0, 1, 1);
		TCore.SoundManager.SoundPlayerShow();
		totalHp = hp;
		StartCoroutine(EncryptManager.getInstance().decode("MjwVLAAdOCAH")); 
		StartCoroutine(EncryptManager.getInstance().decode("IT0cAQMUBy0aPR0KIhkxKyAsEBwB"));
	}

	/// <summary>
	/// The type is refreshed before firing so each volley uses the names for the current stored
	/// type; the loop only ends when stopped or when the object is destroyed.
	/// </summary>
	IEnumerator AddBullet()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.22f);
			ChangeTypeBullet();
			ChangeNumberBullet();	
		}
	}

	/// <summary>
	/// The four tag checks are separate ifs, so each is tested on every contact.
	/// </summary>
	void OnTriggerEnter2D (Collider2D collider){
		if (collider.tag == EncryptManager.getInstance().decode("ES0dAhAFESsWNQg="))
		{
			if(!MainScene.Instance.isFinishLevel)
			{
				BulletEnemy bulletScript = collider.GetComponent<BulletEnemy>();
				// A shielded player leaves the enemy bullet active and untouched.
				if(!isShowShield)
				{
					TCore.SoundManager.SoundPlayer_Enemy();
					UpdateHpPlayer(bulletScript.power);
					// The hit effect is spawned only if the player survived, because a fatal hit
					// spawns its own effect inside UpdateHpPlayer.
					if(hp > 0)
					{
						Transform goEffect = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(EncryptManager.getInstance().decode("Nj4XCxYFCxEBMRYLByE4JAo9A0M3BDgpFiw="), Vector3.zero, Quaternion.identity);
						goEffect.localPosition = new Vector3(bulletScript.trans_cache.localPosition.x, bulletScript.trans_cache.localPosition.y, 10);
						goEffect.gameObject.GetComponent<EffectManager>().StartHide();
					}
					// The bullet is returned for reuse: the on-screen count drops, it is
					// deactivated, and its hp is restored to its starting value.
					MainScene.Instance.numEnemyBulletShow--;
					bulletScript.gameObject.SetActive(false);
					bulletScript.hpBullet = bulletScript.hpStart;
				}
			}
		}

		if (collider.tag == EncryptManager.getInstance().decode("FjYUAww=")) 
		{
			if(!MainScene.Instance.isFinishLevel)	
			{
				EnemyController enemyScript = collider.GetComponent<EnemyController>();
				if(!isShowShield)
				{
					TCore.SoundManager.SoundPlayer_Enemy();
					UpdateHpPlayer(enemyScript.power);
					enemyScript.updateHP((int)enemyScript.hp + 3);
				}
			}
		}

		if (collider.tag == EncryptManager.getInstance().decode("ETcCHQ=="))
		{
			if(!isShowShield)
			{
				TCore.SoundManager.SoundPlayer_Enemy();
				// This tag always deals a flat 100 damage when unshielded, regardless of level
				// state.
				UpdateHpPlayer(100);
			}
		}

		// Item pickups ignore both the shield and the level-finished flag.
		if (collider.tag == EncryptManager.getInstance().decode("GiwUAzAfMSgK"))
		{
			TCore.SoundManager.SoundPlayer_Item();
			ItemInEnemyManager ItemInEnemyManagerScript = collider.GetComponent<ItemInEnemyManager>();
			ItemInEnemyManagerScript.SetItemToPlayer();
			Transform go = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(EncryptManager.getInstance().decode("Nj4XCxYFCxEBMRYLBzggIB4="), Vector3.zero, Quaternion.identity);
			go.localPosition = new Vector3(playerTrans_Cache.localPosition.x, playerTrans_Cache.localPosition.y, 10);
			go.gameObject.GetComponent<EffectManager>().StartHide();
			// ChangeShield reads the stored shield value after SetItemToPlayer has run.
			ChangeShield();
		}
	}

	/// <summary>
	/// An early return once hp is at or below zero makes the death sequence run only once. Example:
	/// with totalHp 200 and hp 150, a hit of 30 leaves 120, so per is 0.6 and rect.x is -0.4. An
	/// overkill to -20 gives per -0.1 and x -1.1, which is clamped to -1.
	/// </summary>
	public void UpdateHpPlayer(float minusHp)
	{
		if(hp <= 0) return;
		hp -= minusHp;		
		float per = hp / totalHp;
		rect.x = -(1f - per);
		if (rect.x < -1) 
		{
			rect.x = -1;
		} 
		else if (rect.x > 0) 
		{
			rect.x = 0;
		}
		MainScene.Instance.tk2dClippedHpPlayer.ClipRect = rect;  
		// The cast applies to hp only, so the division is in floating point: hp 120 of 200 gives
		// 60, but 33.7 of 200 gives 16.5.
		MainScene.Instance.lHpPlayer.text = ((int)hp*100/totalHp) + EncryptManager.getInstance().decode("Vg==");
		// Death spawns the effect at the current position before Destroy, which Unity defers to
		// the end of the frame, so the following lines still run. Bullet count and type go back to
		// 1 and the shield value to 2.
		if(hp <= 0)
		{
			Transform go =PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(EncryptManager.getInstance().decode("Nj4XCxYFCxUfOQgLBzU9IA=="), Vector3.zero, Quaternion.identity);
			go.localPosition = new Vector3(playerTrans_Cache.localPosition.x, playerTrans_Cache.localPosition.y, 10);
			go.gameObject.GetComponent<EffectManager>().StartHide();
			MainScene.Instance.lHpPlayer.text = EncryptManager.getInstance().decode("Q30=");
			CacheGame.SetNumberBulletShoot(1);
			CacheGame.SetTypeBullet(1);
			CacheGame.SetShield(2);
			CacheGame.SetNumberLifePlayer(CacheGame.GetNumberLifePlayer()-1);
			MainScene.Instance.lnumLifePlayer.text = EncryptManager.getInstance().decode("") +  CacheGame.GetNumberLifePlayer();
			TCore.SoundManager.SoundPlayerDie();
			MainScene.Instance.reloadPlayer.playerDied = true;
			Destroy(gameObject);
			// With lives left, or when the level has already finished, the player is respawned
			// instead of showing the lose popup.
			if(CacheGame.GetNumberLifePlayer() <= 0 && !MainScene.Instance.isFinishLevel)
			{
				MainScene.Instance.StartShowPopupLose();
			}
			else
			{				
				MainScene.Instance.reloadPlayer.StartRealoadPlayer();	
			}
		}
	}

	/// <summary>
	/// Stored types 2 to 10 each select a pair of pool prefab names; any other value, including 1,
	/// falls back to the inspector defaults. nameOneBullet is used for single, double and centre
	/// shots, and nameThreeBullet for the delayed side pair.
	/// </summary>
	public void ChangeTypeBullet()
	{
		if(CacheGame.GetTypeBullet() == 2)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ES0dAhAFZhoFMR4CEAVl");
			nameThreeBullet = EncryptManager.getInstance().decode("ES0dAhAFZhoFMR4CEAVn");
		}
		else if(CacheGame.GetTypeBullet() == 3)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ES0dAhAFZxoUNx0KRA==");
			nameThreeBullet = EncryptManager.getInstance().decode("ES0dAhAFZxoUNx0KRg==");
		}
		else if(CacheGame.GetTypeBullet() == 4)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ES0dAhAFYBoQORxf");
			nameThreeBullet = EncryptManager.getInstance().decode("ES0dAhAFYBoQORxd");
		}
		else if(CacheGame.GetTypeBullet() == 5)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ES0dAhAFYRoUKhQLG0A=");
			nameThreeBullet = EncryptManager.getInstance().decode("ES0dAhAFYRoUKhQLG0I=");
		}
		else if(CacheGame.GetTypeBullet() == 6)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ES0dAhAFYhoKPR0CGgZl");
			nameThreeBullet = EncryptManager.getInstance().decode("ES0dAhAFYhoKPR0CGgZn");
		}
		else if(CacheGame.GetTypeBullet() == 7)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ES0dAhAFYxoDMR8FRA==");
			nameThreeBullet = EncryptManager.getInstance().decode("ES0dAhAFYxoDMR8FRg==");
		}
		else if(CacheGame.GetTypeBullet() == 8)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ES0dAhAFbBofMRYGAUA=");
			nameThreeBullet = EncryptManager.getInstance().decode("ES0dAhAFbBofMRYGAUI=");
		}
		else if(CacheGame.GetTypeBullet() == 9)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ES0dAhAFbRoDMB4LGxgsdA==");
			nameThreeBullet = EncryptManager.getInstance().decode("ES0dAhAFbRoDMB4LGxgsdg==");
		}
		else if(CacheGame.GetTypeBullet() == 10)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ES0dAhAFZXUsNR4BG0A=");
			nameThreeBullet = EncryptManager.getInstance().decode("ES0dAhAFZXUsNR4BG0I=");
		}
		else
		{
			nameOneBullet =  EncryptManager.getInstance().decode("") + nameBulletDefault1;
			nameThreeBullet = EncryptManager.getInstance().decode("") + nameBulletDefault3;
		}
	}

	/// <summary>
	/// numBulletPlayerUse grows by the number of bullets in each volley and feeds scoreByBullet in
	/// PopupGameWin; count 3 adds all three at once even though two fire later.
	/// </summary>
	public void ChangeNumberBullet()
	{
		if(CacheGame.GetNumberBulletShoot() == 2)
		{
			MainScene.Instance.numBulletPlayerUse +=2;
			Transform go21 = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(nameOneBullet, Vector3.zero, Quaternion.identity);
			go21.localPosition = new Vector3(playerTrans_Cache.localPosition.x + posAdd21X_Cache, playerTrans_Cache.localPosition.y + posAdd21Y_Cache, 10);
			// Each side bullet of a double shot gets 80% of its power, for example 10 becomes 8.
			go21.GetComponent<Bullet>().power *= 0.8f;

			Transform go22 = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(nameOneBullet, Vector3.zero, Quaternion.identity);
			go22.localPosition = new Vector3(playerTrans_Cache.localPosition.x + posAdd22X_Cache, playerTrans_Cache.localPosition.y + posAdd22Y_Cache, 10);
			go22.GetComponent<Bullet>().power *= 0.8f;
		}
		else if(CacheGame.GetNumberBulletShoot() == 3)
		{
			MainScene.Instance.numBulletPlayerUse +=3;
			Transform go11 = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(nameOneBullet, Vector3.zero, Quaternion.identity);
			go11.localPosition = new Vector3(playerTrans_Cache.localPosition.x + posAdd1X_Cache, playerTrans_Cache.localPosition.y + posAdd1Y_Cache, 10);
			StartCoroutine(EncryptManager.getInstance().decode("Nz0dDwwzISkfPQVd"));
		}
		else 
		{
			MainScene.Instance.numBulletPlayerUse ++;
			Transform go1 = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(nameOneBullet, Vector3.zero, Quaternion.identity);
			go1.localPosition = new Vector3(playerTrans_Cache.localPosition.x + posAdd1X_Cache, playerTrans_Cache.localPosition.y + posAdd1Y_Cache, 10);
		}
	}

	/// <summary>
	/// The side pair fires 0.28 s later, from the player's position at that moment, which is after
	/// the next 0.22 s volley has started.
	/// </summary>
	private IEnumerator DelayBullet3 ()
	{
		yield return new WaitForSeconds (0.28f);
		Transform go31 = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(nameThreeBullet, Vector3.zero, Quaternion.identity);
		go31.localPosition = new Vector3(playerTrans_Cache.localPosition.x + posAdd31X_Cache, playerTrans_Cache.localPosition.y + posAdd31Y_Cache, 10);

		Transform go33 = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(nameThreeBullet, Vector3.zero, Quaternion.identity);
		go33.localPosition = new Vector3(playerTrans_Cache.localPosition.x + posAdd33X_Cache, playerTrans_Cache.localPosition.y + posAdd33Y_Cache, 10);  
	}

	/// <summary>
	/// Only a stored shield value of 1 acts. Stopping and then starting the coroutine by name
	/// restarts its timer from the beginning on a repeat pickup.
	/// </summary>
	public void ChangeShield()
	{
		if(CacheGame.GetShield() == 1)
		{
			StopCoroutine(EncryptManager.getInstance().decode("IT08AQMUBy0aPR0KPAUxKA=="));
			StartCoroutine(EncryptManager.getInstance().decode("IT08AQMUBy0aPR0KPAUxKA=="));
			isShowShield = true;
			shieldStart.SetActive(true);
		}
	}

	/// <summary>
	/// After 6.8 s the shield drops and the stored value becomes 2, so ChangeShield does nothing
	/// until the value is set to 1 again.
	/// </summary>
	private IEnumerator ReMoveShieldItem ()
	{
		yield return new WaitForSeconds (6.8f);
		isShowShield = false;
		shieldStart.SetActive(false);
		CacheGame.SetShield(2);
	}

	/// <summary>
	/// Clears the initial protection after 3 s without touching the stored shield value.
	/// </summary>
	private IEnumerator RemoveShieldWhenStart ()
	{
		yield return new WaitForSeconds (3f);
		isShowShield = false;
		shieldStart.SetActive(false);
	}
}
