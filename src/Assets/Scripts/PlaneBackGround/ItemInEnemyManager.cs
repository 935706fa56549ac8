using UnityEngine;

public class ItemInEnemyManager : MonoBehaviour {
	/// <summary>
	/// The bullet type (2 to 10) this item gives, unless it adds a bullet or gives the shield.
	/// </summary>
	public int typeBullet;
	public bool isAddBullet;
	public bool isShield;
	public float speedItem = 1.5f;
	private Transform trans_Cache;

	void Awake () {
		trans_Cache = gameObject.transform;
	}

	void Update () {
		trans_Cache.localPosition += Vector3.down * speedItem * Time.deltaTime;
	}

	void OnTriggerEnter2D(Collider2D collider){
		if (collider.tag == EncryptManager.getInstance().decode("AzcCLBoFICoe")) {
			Destroy(gameObject);
		}
	}

	public void SetItemToPlayer(){
		if(isShield){
			CacheGame.SetShield(1);
		}else if(isAddBullet){
			if(CacheGame.GetNumberBulletShoot() < 3){
				CacheGame.SetNumberBulletShoot(CacheGame.GetNumberBulletShoot() + 1);
			}
		}else{
			CacheGame.SetTypeBullet(typeBullet);
		}
		Destroy(gameObject);
	}
}
