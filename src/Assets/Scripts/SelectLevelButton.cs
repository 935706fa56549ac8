/*
 * Back button: plays the click sound, then loads a scene whose name is decoded at run time.
 */
using UnityEngine;

public class SelectLevelButton : MonoBehaviour
{
	void Start () 
    {
    }
    public void ButtonBack()
    {
        TCore.SoundManager.PlayClickButton();
        Application.LoadLevel(EncryptManager.getInstance().decode("OzccCw=="));
    }
}
