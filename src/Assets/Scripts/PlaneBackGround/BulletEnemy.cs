/*
 * Moves an enemy bullet downward and returns it to the shared pool when it touches one decoded tag
 * or when its hit points run out. Each despawn lowers MainScene's count of shown enemy bullets and
 * resets hit points and scale.
 */
using UnityEngine;
using PathologicalGames;

public class BulletEnemy : MonoBehaviour {
	public float speedBulletEnemy;
	public float hpBullet;
	public float hpStart;
	public float power;
	public Transform trans_cache;

	void Awake () {
		trans_cache = gameObject.transform;
	}

	void Start () {
	
	}
	
	void Update () {
		trans_cache.Translate(Vector3.down * speedBulletEnemy * Time.deltaTime);
	}

	void OnTriggerEnter2D(Collider2D collider){
		if (collider.tag == EncryptManager.getInstance ().decode ("AzcCLBoFICoe")) {
			MainScene.Instance.numEnemyBulletShow--;
			// Hit points and scale are reset before despawning so the next spawn from the pool
			// starts fresh.
			hpBullet = hpStart;
			trans_cache.localScale = Vector3.one;
			PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Despawn(gameObject.transform);
		}
	}

	public void HPBulletEnemy(){
		// Called by the player's Bullet on each hit. With hpStart 3, the third call drops hpBullet
		// to 0 and despawns.
		hpBullet--;
		if (hpBullet <= 0) {
			MainScene.Instance.numEnemyBulletShow--;
			hpBullet = hpStart;
			trans_cache.localScale = Vector3.one;
			PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Despawn(gameObject.transform);
		}
	}
}
