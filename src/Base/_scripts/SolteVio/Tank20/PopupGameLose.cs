/*
 * Runs the game-over popup. On start it marks the level finished, plays the lose sound, fills the
 * score label, saves a new high score and starts two coroutines looked up by decoded name. The
 * count-up coroutine raises the shown score toward the run's score in shrinking steps, then
 * refreshes the high-score label. The retry and back buttons load scenes by decoded name.
 */
using UnityEngine;
using System.Collections;

public class PopupGameLose : MonoBehaviour {
	public UILabel lScore;
	public UILabel lHighScore;

	void Start () {
		MainScene.Instance.isFinishLevel = true;
		TCore.SoundManager.SoundGameLose();
		lScore.text = EncryptManager.getInstance().decode("IDseHBBLdHU=");
		SetHighScore();
		StartCoroutine(EncryptManager.getInstance().decode("ICwQHAEiOzAdPA=="));
		StartCoroutine(EncryptManager.getInstance().decode("IDAeGTcYMwcSNh8LBw==")); 
	}
	
	private IEnumerator ShowBigBanner ()
	{
		yield return new WaitForSeconds (2.8f);
		ShowAdmob.Instance.ShowBigBanner();
	}

	private IEnumerator StartSound ()
	{
		yield return new WaitForSeconds (1.1f);
		TCore.SoundManager.SoundGameLose();
	}

	private void SetHighScore ()
	{
		// The label gets the stored best before any update, so it shows the previous high score
		// until the count-up refreshes it.
		lHighScore.text = EncryptManager.getInstance().decode("OzEWBiYSOzcWYlE=") + CacheGame.GetHighScore(CacheGame.GetCurrentLevel());
		if(CacheGame.GetHighScore(CacheGame.GetCurrentLevel()) < MainScene.Instance.numScore)
		{
			CacheGame.SetHighScore(CacheGame.GetCurrentLevel(), MainScene.Instance.numScore);
		}
	}

	private IEnumerator GetScore()
	{
		int numScoreStart = 0;
		TCore.SoundManager.SoundScore();
		while(true)
		{
			yield return new WaitForSeconds(0.01f);
			// Steps shrink as the gap narrows: for a score of 200, the count goes 80, 106, 132,
			// 158, then climbs by one each tick.
			if(MainScene.Instance.numScore - numScoreStart > 150)
			{
				numScoreStart += 80;
			}
			else if(MainScene.Instance.numScore - numScoreStart > 50)
			{
				numScoreStart += 26;
			}
			else if(MainScene.Instance.numScore - numScoreStart > 20)
			{
				numScoreStart ++;
			}
			else 
			{
				numScoreStart ++;
			}
			lScore.text = EncryptManager.getInstance().decode("IDseHBBLdA==") + numScoreStart;

			// A large step can pass the score, so this check uses >= and not ==.
			if(numScoreStart >= MainScene.Instance.numScore)
			{
				numScoreStart = MainScene.Instance.numScore;
				break;	
			}
		}
		lHighScore.text = EncryptManager.getInstance().decode("OzEWBiYSOzcWYlE=") + CacheGame.GetHighScore(CacheGame.GetCurrentLevel());
	}

	public void OnFinishPopup()
	{
		StartCoroutine(EncryptManager.getInstance().decode("ND0FPRYeJiA=")); 
	}

	public void ButtonRetry()
	{
		// Lives go back to three before the scene reloads.
		CacheGame.SetNumberLifePlayer(3);
		Application.LoadLevel(EncryptManager.getInstance().decode("PjkYAA==")); 
	}

	public void BackListLevel()
	{
		Application.LoadLevel(EncryptManager.getInstance().decode("ID0dCxYFGCAFPR0=")); 
	}
}
