/*
 * Moves a player bullet upward each frame and resolves its trigger hits against four tags, each
 * decoded from an encoded string. On any matching hit the bullet returns to a shared pool rather
 * than being destroyed. Before that it first damages an enemy bullet, enemy or boss, plays a sound
 * and, if the target survives, spawns a pooled hit effect. Hits on enemies and bosses are ignored
 * once MainScene reports the level finished.
 */
using UnityEngine;
using PathologicalGames;

public class Bullet : MonoBehaviour {
	public string nameEffect;
	public float speedBullet;
	public float power;
	public float powerStart;
	public Transform posEffect;
	private float posEffectX_Cache;
	private float posEffectY_Cache;
	private Transform trans_Cache;
	/// <summary>
	/// Applied only to effects spawned by the enemy-bullet branch. The other branches keep the
	/// effect prefab's own scale.
	/// </summary>
	private Vector3 scaleEffectBullet;

	void Awake () {
		posEffectX_Cache = posEffect.localPosition.x;
		posEffectY_Cache = posEffect.localPosition.y;
		trans_Cache = gameObject.transform;
		scaleEffectBullet = new Vector3(0.6f,0.6f,1f);
	}

	void Start () {
	
	}
	
	void Update () {
		// Translate uses local space by default, so "up" follows the bullet's own rotation.
		// Scaling by deltaTime makes speedBullet a distance per second.
		trans_Cache.Translate(Vector3.up * speedBullet * Time.deltaTime);
	}

	/// <summary>
	/// The branches are separate ifs, not else-ifs, but a collider has one tag, so at most one
	/// branch runs per hit.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider){
		if (collider.tag == EncryptManager.getInstance ().decode ("AzcCOhoB")) {
			// power is restored before despawning so a reused pooled bullet starts with its full
			// value. This matters if power was lowered while the bullet was alive.
			power = powerStart;
			PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Despawn(gameObject.transform);
		}
		if (collider.tag == EncryptManager.getInstance ().decode ("ES0dAhAFESsWNQg=")) {
			BulletEnemy cacheComponentBullet = collider.GetComponent<BulletEnemy>();
			// An enemy bullet loses one point per hit, whatever this bullet's power. It may
			// despawn itself inside this call.
			cacheComponentBullet.HPBulletEnemy();
			TCore.SoundManager.SoundBullet_Enemy();
			// The effect only shows when the enemy bullet survives the hit. At 0 or below it has
			// already reset and despawned.
			if(cacheComponentBullet.hpBullet > 0){
				Transform effectBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(EncryptManager.getInstance().decode("Nj4XCxYFCxEBMRYLBzMhKR89BTEwHzEoCg=="), Vector3.zero,Quaternion.identity );
				effectBulletIns.localScale = scaleEffectBullet;
				// The effect is placed at the bullet's local position plus the marker's offset.
				// For example, a bullet at (10, 50) with a marker at (0, 12) gives (10, 62).
				effectBulletIns.localPosition = posEffect.localPosition + trans_Cache.localPosition;
				effectBulletIns.gameObject.GetComponent<EffectManager>().StartHide();
			}
			power = powerStart;
			PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Despawn(gameObject.transform);
		}
		// Enemy hits use this bullet's power as damage, unlike the enemy-bullet branch.
		if(collider.tag == EncryptManager.getInstance().decode("FjYUAww=") && !MainScene.Instance.isFinishLevel){
			TCore.SoundManager.SoundBullet_Enemy();
			EnemyController cacheComponentEnm = collider.GetComponent<EnemyController>();
			cacheComponentEnm.updateHP(power);
			if(cacheComponentEnm.hp > 0){
				Transform effectBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(EncryptManager.getInstance().decode("Nj4XCxYFCxEBMRYLBzMhKR89BTEwHzEoCg=="), Vector3.zero,Quaternion.identity );
				effectBulletIns.localPosition = posEffect.localPosition + trans_Cache.localPosition;
				effectBulletIns.gameObject.GetComponent<EffectManager>().StartHide();
			}
			power = powerStart;
			PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Despawn(gameObject.transform);
		}
		if(collider.tag == EncryptManager.getInstance().decode("ETcCHQ==") && !MainScene.Instance.isFinishLevel){
			TCore.SoundManager.SoundBullet_Enemy();
			BossController cacheComponentBoss = collider.GetComponent<BossController>();
			cacheComponentBoss.updateHP(power);
			if(cacheComponentBoss.hp > 0){
				Transform effectBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn(EncryptManager.getInstance().decode("Nj4XCxYFCxEBMRYLBzMhKR89BTEwHzEoCg=="), Vector3.zero,Quaternion.identity );
				effectBulletIns.localPosition = posEffect.localPosition + trans_Cache.localPosition;
				effectBulletIns.gameObject.GetComponent<EffectManager>().StartHide();
			}
			power = powerStart;
			PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Despawn(gameObject.transform);
		}
	}
}
