/*
 * Runs the level-win popup. Start marks the level finished, unlocks the next level when the
 * current one is the highest unlocked and below 110, schedules five delayed sound calls, computes
 * the bonus and total score, and saves the high score if it was beaten. Counting coroutines tick
 * the bonus and total labels up with step sizes that shrink as the target nears, and each ends by
 * starting another coroutine by decoded name. Button methods adjust the stored level or reset
 * lives and power-ups, then load a scene by decoded name; the Finish methods enable button
 * colliders or restore the high-score label's scale.
 */
using UnityEngine;
using System.Collections;
using TCore;

public class PopupGameWin : MonoBehaviour {
	public UILabel lScoreBonus;
	public UILabel lTotalScore;
	public UILabel lHighScore;

	public GameObject panelBtnNext;
	public GameObject panelBtnReset;
	public GameObject panelBtnLevel;

	public int scoreBonus;

	public GameObject sNewHigh;
	public GameObject fade;

	public int totalScore;
	private int currentLevel;
	private int maxLevelUnlock;

	void Start () {   
		MainScene.Instance.isFinishLevel = true;
		StartCoroutine(EncryptManager.getInstance().decode("IDAeGTMQMCA="));
		StartCoroutine(EncryptManager.getInstance().decode("ICwQHAEiOzAdPCYHGw=="));
		StartCoroutine(StartSoundBooom(0.2f));
		StartCoroutine(StartSoundBooom(0.5f));
		StartCoroutine(StartSoundBooom(0.8f));
		StartCoroutine(StartSoundBooom(1f));
		StartCoroutine(StartSoundBooom(1.9f));
		// Example: current 5 with max 5 raises max to 6, while replaying level 3 with max 6
		// changes nothing.
		if(CacheGame.GetCurrentLevel() >= CacheGame.GetMaxLevel() && CacheGame.GetCurrentLevel() < 110)
		{
			int maxLevelAdd = CacheGame.GetMaxLevel();
			CacheGame.SetMaxLevel(maxLevelAdd + 1);
		}
		lScoreBonus.text = EncryptManager.getInstance().decode("MTcfGwZLdHU=");
		lTotalScore.text = EncryptManager.getInstance().decode("JzcFDxkiNyoBPUtO") + MainScene.Instance.numScore;
		// SetScoreBonus must run first because SetHighScore compares against totalScore.
		SetScoreBonus();
		SetHighScore();
	}

	private IEnumerator ShowBigBanner ()
	{
		yield return new WaitForSeconds (0.6f);
		ShowAdmob.Instance.ShowBigBanner();
	}

	private IEnumerator StartSoundBooom(float time)
	{
		yield return new WaitForSeconds (time);
		TCore.SoundManager.SoundGameLose();
	}

	private IEnumerator StartSoundWin ()
	{
		yield return new WaitForSeconds (2.6f);
		TCore.SoundManager.PlayGameWin();
		panelBtnNext.GetComponent<TweenScale>().enabled = true;
		panelBtnReset.GetComponent<TweenScale>().enabled = true;
		panelBtnLevel.GetComponent<TweenScale>().enabled = true;
	}

	private IEnumerator ShowFade ()
	{
		yield return new WaitForSeconds (1f);
		fade.GetComponent<UISprite>().enabled = true;
	}

	public void NextLevel()
	{
		TCore.SoundManager.PlayClickButton();
		// Level 110 wraps to 110 % 110 + 1 = 1; level 37 becomes 38.
		int currentLevelAdd = ((CacheGame.GetCurrentLevel() % 110) + 1);
		CacheGame.SetCurrentLevel(currentLevelAdd);
		Application.LoadLevel(EncryptManager.getInstance().decode("PjkYAA=="));
	}

	public void ButtonReset()
	{
		TCore.SoundManager.PlayClickButton();
		// Restores three lives and the same base power-ups that the player's death applies.
		CacheGame.SetNumberLifePlayer(3);
		CacheGame.SetNumberBulletShoot(1);
		CacheGame.SetTypeBullet(1);
		CacheGame.SetShield(2);
		Application.LoadLevel(EncryptManager.getInstance().decode("PjkYAA==")); 
	}

	public void BackListLevel()
	{
		Application.LoadLevel(EncryptManager.getInstance().decode("ID0dCxYFGCAFPR0="));   
	}

	public void FinishPopupWin ()
	{
		lScoreBonus.gameObject.SetActive(true);
		StartCoroutine(EncryptManager.getInstance().decode("ND0FPRYeJiAxNx8bBg=="));
	}

	public void FinishHighScore ()
	{
		lHighScore.gameObject.transform.localScale = Vector3.one;
	}

	public void FinishScaleBtnReset()
	{
		panelBtnNext.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
		panelBtnLevel.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
		panelBtnReset.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	private void SetHighScore ()
	{
		lHighScore.text = EncryptManager.getInstance().decode("OzEWBiYSOzcWYlE=") + CacheGame.GetHighScore(CacheGame.GetCurrentLevel());
		// The label shows the previous record before it is saved, and the save happens only when
		// the new total is strictly higher.
		if(CacheGame.GetHighScore(CacheGame.GetCurrentLevel()) < totalScore)
		{
			CacheGame.SetHighScore(CacheGame.GetCurrentLevel(), totalScore);
		}
	}

	private void SetScoreBonus ()
	{
		// Example: timePlay 50 gives 668, 200 bullets give 1168, and level 12 gives 120, for a
		// bonus of 1956. A time score below 26 becomes a random 30 to 49, and a bullet score below
		// 28 becomes a random 25 to 49.
		int scoreByTime = 1268 - MainScene.Instance.timePlay*12;
		int scoreByBullet =  2168 - MainScene.Instance.numBulletPlayerUse*5;
		int scoreByLevel = CacheGame.GetCurrentLevel()*10;

		if(scoreByTime < 26)
		{
			scoreByTime = Random.Range(30, 50);
		}

		if(scoreByBullet < 28)
		{
			scoreByBullet = Random.Range(25, 50);
		}

		scoreBonus =  scoreByTime + scoreByBullet + scoreByLevel;
		totalScore = scoreBonus + MainScene.Instance.numScore;
	}

	private IEnumerator GetScoreBonus()
	{
		int scoreBonusStart = 0;
		TCore.SoundManager.SoundScore();
		while(true)
		{
			yield return new WaitForSeconds(0.01f);

			// Every 0.01 s the count climbs by 96, 25, 2 or 1 as the remaining gap passes 150, 50
			// and 10, so large bonuses finish quickly but slow down near the end.
			if(scoreBonus - scoreBonusStart > 150)
			{
				scoreBonusStart += 96;
			}
			else if(scoreBonus - scoreBonusStart > 50)
			{
				scoreBonusStart += 25;
			}
			else if(scoreBonus - scoreBonusStart > 10)
			{
				scoreBonusStart += 2 ;
			}
			else
			{
				scoreBonusStart ++;
			}
			lScoreBonus.text = EncryptManager.getInstance().decode("MTcfGwZLdA==") + scoreBonusStart;

			if(scoreBonusStart >= scoreBonus)
			{
				// A step can overshoot the target, so the value is clamped before the final label.
				scoreBonusStart = scoreBonus;
				break;
			}
		}
		lScoreBonus.text = EncryptManager.getInstance().decode("MTcfGwZLdA==") + scoreBonusStart;
		StartCoroutine(EncryptManager.getInstance().decode("ND0FOhoFNSkgOx4cEA=="));
	}

	private IEnumerator GetTotalScore()
	{
		// Counting starts from the level score, so only the bonus portion is animated.
		int numScoreStart = totalScore - scoreBonus;
		TCore.SoundManager.SoundScore();
		while(true)
		{
			yield return new WaitForSeconds(0.01f);
			if(totalScore - numScoreStart > 150)
			{
				numScoreStart += 120;
			}
			else if(totalScore - numScoreStart > 50)
			{
				numScoreStart += 40;
			}
			else if(totalScore - numScoreStart > 15)
			{
				numScoreStart += 2;
			}
			else
			{
				numScoreStart ++;
			}
			lTotalScore.text = EncryptManager.getInstance().decode("JzcFDxkiNyoBPUtO") + numScoreStart;
			
			if(numScoreStart >= totalScore)
			{
				numScoreStart = totalScore;
				break;
			}
		}
		lTotalScore.text = EncryptManager.getInstance().decode("JzcFDxkiNyoBPUtO") + totalScore;
		// SetHighScore has already saved a higher total, so after a new record the stored value
		// equals totalScore and the <= test passes; it also passes on a tie.
		if(CacheGame.GetHighScore(CacheGame.GetCurrentLevel()) <= totalScore)
		{
			sNewHigh.SetActive(true);
			lHighScore.text = EncryptManager.getInstance().decode("OzEWBiYSOzcWYlE=") + CacheGame.GetHighScore(CacheGame.GetCurrentLevel());
			lHighScore.gameObject.GetComponent<TweenScale>().enabled = true;
			TCore.SoundManager.SoundHightScore();
		}
		StartCoroutine(EncryptManager.getInstance().decode("IDAeGTcYMwcSNh8LBw==")); 
	}
}
