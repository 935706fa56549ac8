/*
 * Removes effect objects after timeDestroy seconds in one of two ways. DestroyAuto effects destroy
 * themselves from Start. Pooled effects are despawned when a caller invokes StartHide.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class EffectManager : MonoBehaviour {
	public TypeEffect typeEffect;
	public float timeDestroy;
	private Vector3 localScale_cache;
	private Transform transform_cache;

	void Awake () {
		transform_cache = transform;
		localScale_cache = transform_cache.localScale;
	}

	void Start () {
		if(gameObject.GetComponent<UI2DSprite>() != null){
		}

		// Only DestroyAuto effects time themselves out. Other types wait for StartHide.
		if(typeEffect == TypeEffect.DestroyAuto){
			StartCoroutine(EncryptManager.getInstance().decode("Nz0CGgceLQAVPhQNAQ=="));
		}
	}

	IEnumerator DestroyEffect(){
		yield return new WaitForSeconds(timeDestroy);
		Destroy(gameObject);
	}

	public void StartHide(){
		StartCoroutine(EncryptManager.getInstance().decode("OzEVCzAXMiAQLA=="));
	}
	
	IEnumerator HideEffect(){
		yield return new WaitForSeconds(timeDestroy);
		PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Despawn(gameObject.transform);
		// Scale is reset to one after despawning. This undoes the 0.6 scale that Bullet applies to
		// some effects before the object is reused.
		transform_cache.localScale = Vector3.one;
	}
}
