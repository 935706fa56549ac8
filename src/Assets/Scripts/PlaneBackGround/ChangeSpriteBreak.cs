/*
 * Cycles a UISprite through a fixed set of decoded sprite names, one step every 17 seconds. The
 * first step comes only after an initial wait of timeDelay.
 */
using UnityEngine;
using System.Collections;

public class ChangeSpriteBreak : MonoBehaviour {
	public float timeDelay;
	public UISprite spriteCache;

	void Awake () {
		spriteCache = gameObject.GetComponent<UISprite>();
	}

	void Start () {
		// The coroutine is started by a name string, so it can be found only if the decoded text
		// matches a method name exactly.
		StartCoroutine(EncryptManager.getInstance().decode("MDAQABIUACwePTULGRAt"));
	}

	IEnumerator ChangeTimeDelay(){
		yield return new WaitForSeconds(timeDelay);
		StartCoroutine(EncryptManager.getInstance().decode("MDAQABIUFiASMw=="));
	}

	IEnumerator ChangeBeak(){
		while(true){
			// The 17-second interval is fixed and is not affected by timeDelay.
			yield return new WaitForSeconds(17f);
			if(spriteCache.spriteName == EncryptManager.getInstance().decode("ET0QBSpA")){
				spriteCache.spriteName = EncryptManager.getInstance().decode("ET0QBSpD");
			}else if(spriteCache.spriteName == EncryptManager.getInstance().decode("ET0QBSpD")){
				spriteCache.spriteName = EncryptManager.getInstance().decode("ET0QBSpC");
			}else if(spriteCache.spriteName == EncryptManager.getInstance().decode("ET0QBSpC")){
				spriteCache.spriteName = EncryptManager.getInstance().decode("ET0QBSpF");
			}else if(spriteCache.spriteName == EncryptManager.getInstance().decode("ET0QBSpF")){
				// The last name goes back to the second name, not the first. After the first
				// change the sprite loops through the last three names only.
				spriteCache.spriteName = EncryptManager.getInstance().decode("ET0QBSpD");;
			}
		}
	}
}
