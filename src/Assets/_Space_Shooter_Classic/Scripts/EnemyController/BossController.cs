/*
 * Runs a boss enemy that fires pooled bullets aimed downward with a random spread and shows its
 * health on a clipped bar. The boss caps its own bullets by level and reacts to damage through
 * updateHP. The shooting coroutines check MainScene.Instance.numEnemyBulletShow against
 * maxBulletBoss and increment it for every bullet spawned. updateHP shrinks the bar and, when hp
 * reaches zero, pays a score reduced by timeBossDie, spawns an explosion, may drop an item and
 * shows the win popup. Coroutines are started and stopped by names returned from
 * EncryptManager.decode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EZ_Pooling;
public class BossController : MonoBehaviour
{
    public string enemy_name;
    /// <summary>
    /// Set once in Start to 1, 2 or 3; the shooting coroutines roll a fresh number each tick and
    /// fire only when it equals this one, so it picks which roll fires rather than changing the
    /// odds.
    /// </summary>
    private int numberChooseShoot;
    public List<GameObject> itemInEnemy;
    /// <summary>
    /// Incremented once per second by AddTimeEnemyDie and subtracted from numScore on death, so a
    /// slower kill scores less: numScore 500 after 120 counted seconds gives 380.
    /// </summary>
    private int timeBossDie = 0;
    public float hp;
    /// <summary>
    /// Copy of hp taken in Start; updateHP divides the current hp by it to get the bar's filled
    /// fraction.
    /// </summary>
    private float totalHpStart;
    public int numScore;
    public int maxBulletBoss;
    public int numBulletEnemyAddLevel;

    public Sprite s3bulletBoss, s5bulletBoss;
    private Transform transGameObj_Cache;
    public tk2dClippedSprite tk2dClippedHpBoss;
    /// <summary>
    /// Clip rectangle for the HP bar; updateHP only changes x, keeping it between -1 and 0.
    /// </summary>
    private Rect rect;
    public GameObject parentHpFilledBoss_Cache;
    public List<GameObject> enemyChild;
    void Awake()
    {
        rect = new Rect(1.0f, 0, 1, 1);
        transGameObj_Cache = this.gameObject.transform;
        // The bar's parent is cached so updateHP can show it on every hit and InvSpriteHP can hide
        // it again.
        parentHpFilledBoss_Cache = tk2dClippedHpBoss.transform.parent.gameObject;
        tk2dClippedHpBoss.ClipRect = rect;
    }
    // Use this for initialization
    void Start()
    {
        // Every 20th level (20, 40, 60...) gets a base cap of 15 bullets, every other level gets
        // 8.
        if (CacheGame.GetCurrentLevel() % 20 == 0)
        {
            maxBulletBoss = 15;
        }
        else
        {
            maxBulletBoss = 8;
        }

        // Integer division adds one bullet per full 20 levels: level 45 gives 8 + 2 = 10, level 40
        // gives 15 + 2 = 17.
        numBulletEnemyAddLevel = CacheGame.GetCurrentLevel() / 20;
        maxBulletBoss = maxBulletBoss + numBulletEnemyAddLevel;
        totalHpStart = hp;
        // Random.Range with int bounds excludes the maximum, so this yields 1, 2 or 3.
        numberChooseShoot = Random.Range(1, 4);
        // Starts four coroutines by names decoded at run time; updateHP stops the same four names
        // when the boss dies.
        StartCoroutine (EncryptManager.getInstance().decode("NjYUAwwiPCocLD4AEA=="));
		StartCoroutine(EncryptManager.getInstance().decode("NjYUAwwiPCocLD4AEDgwKRY="));
		StartCoroutine(EncryptManager.getInstance().decode("NjYUAwwiPCocLDUBABM4IA=="));
		StartCoroutine(EncryptManager.getInstance().decode("MjwVOhwcMQAdPRwXMRgx"));
    }
    /// <summary>
    /// Starts the same four coroutines as Start; string-based StartCoroutine launches a new
    /// instance on every call, so calling this while they run adds parallel copies.
    /// </summary>
    private void StartShoot()
    {
        StartCoroutine (EncryptManager.getInstance().decode("NjYUAwwiPCocLD4AEA=="));
		StartCoroutine(EncryptManager.getInstance().decode("NjYUAwwiPCocLD4AEDgwKRY="));
		StartCoroutine(EncryptManager.getInstance().decode("NjYUAwwiPCocLDUBABM4IA=="));
		StartCoroutine(EncryptManager.getInstance().decode("MjwVOhwcMQAdPRwXMRgx"));
    }

    /// <summary>
    /// Applies damage once hp is above zero; the early return keeps the death branch from running
    /// twice, and a large hit can leave hp negative.
    /// </summary>
    public void updateHP(float hpMinus)
    {
        if (hp <= 0) return;
        hp -= hpMinus;

        parentHpFilledBoss_Cache.SetActive(true);
        // w is the remaining fraction and rect.x becomes w - 1: hp 30 of 120 gives w 0.25 and x
        // -0.75, while 0 hp gives -1.
        float w = hp / totalHpStart;
        rect.x = -(1 - w);

        // Clamps x when overkill makes w negative or hp above its starting value makes w greater
        // than 1.
        if (rect.x < -1)
        {
            rect.x = -1;
        }
        else if (rect.x > 0)
        {
            rect.x = 0;
        }
        tk2dClippedHpBoss.ClipRect = rect;

        StartCoroutine(EncryptManager.getInstance().decode("OjYHPQUDPTEWECE="));
        if (hp <= 0)
        {
            // Score shrinks by one point per second counted in timeBossDie.
            int numScoreGetted = numScore - timeBossDie;
            MainScene.Instance.StartAddScore(numScoreGetted);

            TCore.SoundManager.SoundBossDie();


			Transform newExplosionShip = PathologicalGames.PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn (EncryptManager.getInstance().decode("Nj4XCxYFCwAdPRwXMRgxdw=="), Vector3.zero, Quaternion.identity);
            // The pooled explosion is doubled in x and y and placed at the boss position at depth
            // 10.
            newExplosionShip.localScale = new Vector3(newExplosionShip.localScale.x * 2, newExplosionShip.localScale.y * 2, 1);
            newExplosionShip.localPosition = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 10.0f);
            newExplosionShip.gameObject.GetComponent<EffectManager>().StartHide();
            //Item in Enemy Die.
            if (itemInEnemy != null && itemInEnemy.Count > 0)
            {
                // Random.Range with int bounds excludes Count, so any single entry of itemInEnemy
                // can drop.
                Instantiate(itemInEnemy[UnityEngine.Random.Range(0, itemInEnemy.Count)], gameObject.transform.localPosition, Quaternion.identity);
            }
            MainScene.Instance.enemyParentLvBoss.gameObject.SetActive(false);
            // The win popup is shown only if the level is not already marked finished.
            if (!MainScene.Instance.isFinishLevel)
            {
                MainScene.Instance.StartShowPopupWin();
            }

            // Destroy takes effect at the end of the frame, so the StopCoroutine calls below still
            // run on this object.
            Destroy(gameObject);

            StopCoroutine (EncryptManager.getInstance().decode("NjYUAwwiPCocLD4AEA=="));
			StopCoroutine(EncryptManager.getInstance().decode("NjYUAwwiPCocLDUBABM4IA=="));
			StopCoroutine(EncryptManager.getInstance().decode("NjYUAwwiPCocLD4AEDgwKRY="));
			StopCoroutine(EncryptManager.getInstance().decode("MjwVOhwcMQAdPRwXMRgx"));
        }
    }

    /// <summary>
    /// Counts whole seconds into timeBossDie and ends on the first tick after hp has dropped to
    /// zero or below.
    /// </summary>
    IEnumerator AddTimeEnemyDie()
    {

        while (true)
        {
            // Wait for one second.
            yield return new WaitForSeconds(1.0f);
            timeBossDie++;
            if (hp <= 0)
            {
                yield break;
            }
        }
    }

    /// <summary>
    /// Hides the HP bar half a second after it starts.
    /// </summary>
    IEnumerator InvSpriteHP()
    {
        yield return new WaitForSeconds(0.5f);
        parentHpFilledBoss_Cache.SetActive(false);
    }

    /// <summary>
    /// Every 0.6 s, when the boss x lies between posLeftX_Cache and posRightX_Cache and the bullet
    /// count is under the cap, fires one bullet on a matching 1–3 roll, so about one tick in three.
    /// </summary>
    IEnumerator EnemyShootOne()
    {

        while (true)
        {
            yield return new WaitForSeconds(0.6f);
            if (transGameObj_Cache.localPosition.x >= MainScene.Instance.posLeftX_Cache)
            {
                if (transGameObj_Cache.localPosition.x <= MainScene.Instance.posRightX_Cache && MainScene.Instance.numEnemyBulletShow < maxBulletBoss)
                {
                    int i = Random.Range(1, 4);
                    if (i == numberChooseShoot)
                    {
						Transform bossBulletIns = PathologicalGames.PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn (EncryptManager.getInstance().decode("ES0dAhAFFioAKw=="), Vector3.zero, Quaternion.identity);
                        bossBulletIns.localPosition = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 10.0f);
                        MainScene.Instance.numEnemyBulletShow++;
                        Vector3 posGunOrigi = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 0);
                        float gocban;
                        // The aim point is x - gocban, so a boss left of -1.5 gets gocban in -2..0
                        // and aims right, a boss right of 1.5 aims left, and in the middle either
                        // way.
                        if (transGameObj_Cache.localPosition.x <= -1.5)
                        {
                            gocban = UnityEngine.Random.Range(-2f, 0f);
                        }
                        else if (transGameObj_Cache.localPosition.x >= 1.5)
                        {
                            gocban = UnityEngine.Random.Range(0f, 2f);
                        }
                        else
                        {
                            gocban = UnityEngine.Random.Range(-2f, 2f);
                        }
                        // Aims 5 units below the boss; LookRotation from the boss to that point is
                        // reduced to its z and w components so the bullet turns only in the 2D
                        // plane.
                        Vector3 posGun = new Vector3(transGameObj_Cache.localPosition.x - gocban, transGameObj_Cache.localPosition.y - 5f, 0);
                        Quaternion rotGun = Quaternion.LookRotation(posGun - posGunOrigi, transform.TransformDirection(Vector3.forward));
                        bossBulletIns.rotation = new Quaternion(0, 0, rotGun.z, rotGun.w);
                    }
                }
            }
        }
    }

    public void StartShootIdle()
    {
		StartCoroutine(EncryptManager.getInstance().decode("NjYUAwwiPCocLD4AEDgwKRY="));
    }

    /// <summary>
    /// Fires a burst of up to four bullets 0.28 s apart with a wider ±3 spread and no cap check
    /// before spawning; ticks spent off-screen still count toward the four.
    /// </summary>
    IEnumerator EnemyShootOneIdle()
    {
        int numBullet = 0;

        while (true)
        {
            yield return new WaitForSeconds(0.28f);
            numBullet++;
            if (transGameObj_Cache.localPosition.x >= MainScene.Instance.posLeftX_Cache)
            {
                if (transGameObj_Cache.localPosition.x <= MainScene.Instance.posRightX_Cache)
                {
					Transform bossBulletIns = PathologicalGames.PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn (EncryptManager.getInstance().decode("ES0dAhAFFioAKw=="), Vector3.zero, Quaternion.identity);
                    bossBulletIns.localPosition = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 10.0f);
                    MainScene.Instance.numEnemyBulletShow++;
                    Vector3 posGunOrigi = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 0);
                    float gocban;
                    if (transGameObj_Cache.localPosition.x <= -1.5)
                    {
                        gocban = UnityEngine.Random.Range(-3f, 0f);
                    }
                    else if (transGameObj_Cache.localPosition.x >= 1.5)
                    {
                        gocban = UnityEngine.Random.Range(0f, 3f);
                    }
                    else
                    {
                        gocban = UnityEngine.Random.Range(-3f, 3f);
                    }
                    Vector3 posGun = new Vector3(transGameObj_Cache.localPosition.x - gocban, transGameObj_Cache.localPosition.y - 5f, 0);
                    Quaternion rotGun = Quaternion.LookRotation(posGun - posGunOrigi, transform.TransformDirection(Vector3.forward));
                    bossBulletIns.rotation = new Quaternion(0, 0, rotGun.z, rotGun.w);
                }
            }
            // The cap is checked only after a shot, so a burst stops once the counter exceeds
            // maxBulletBoss.
            if (numBullet >= 4 || MainScene.Instance.numEnemyBulletShow > maxBulletBoss)
            {
                yield break;
            }
        }
    }

    /// <summary>
    /// Every 1.18 s, while on screen, rolls 1–4: on 1 or 3 a further 1–9 roll matching
    /// numberChooseShoot fires a 7-bullet fan (odds 1 in 9), otherwise a 1–4 roll fires a 3-bullet
    /// fan (odds 1 in 4).
    /// </summary>
    IEnumerator EnemyShootDouble()
    {

        while (true)
        {
            yield return new WaitForSeconds(1.18f);
            if (transGameObj_Cache.localPosition.x >= MainScene.Instance.posLeftX_Cache)
            {
                if (transGameObj_Cache.localPosition.x <= MainScene.Instance.posRightX_Cache)
                {
                    int numberBullet = UnityEngine.Random.Range(1, 5);
                    if (numberBullet == 1 || numberBullet == 3)
                    {
                        int i = Random.Range(1, 10);
                        if (i == numberChooseShoot)
                        {
                            Vector3 posGunOrigi = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 0);
                            // The cap is checked once per fan, not per bullet, so a whole fan is
                            // spawned whenever the count is under the cap.
                            if (MainScene.Instance.numEnemyBulletShow < maxBulletBoss)
                            {
                                // For k = -3..3, gocbanY = (4 - |k|) * 0.7: the centre bullet aims
                                // 2.8 units down and the outer ones 0.7 down and 3 across, so the
                                // fan spreads wide.
                                for (int k = -3; k < 4; k++)
                                {
                                    float gocbanY;
                                    if (k <= 0)
                                    {
                                        gocbanY = (k + 4f) * 0.7f;
                                    }
                                    else
                                    {
                                        gocbanY = (-k + 4f) * 0.7f;
                                    }

									Transform bossBulletIns = PathologicalGames.PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn (EncryptManager.getInstance().decode("ES0dAhAFESsWNQg="), Vector3.zero, Quaternion.identity);
                                    bossBulletIns.localScale = new Vector3(0.65f, 0.65f, 1);
                                    bossBulletIns.localPosition = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 10.0f);
                                    bossBulletIns.gameObject.GetComponent<SpriteRenderer>().sprite = s5bulletBoss;
                                    MainScene.Instance.numEnemyBulletShow++;
                                    Vector3 posGun = new Vector3(transGameObj_Cache.localPosition.x - k, transGameObj_Cache.localPosition.y - gocbanY, 0);
                                    Quaternion rotGun = Quaternion.LookRotation(posGun - posGunOrigi, transform.TransformDirection(Vector3.forward));
                                    bossBulletIns.transform.rotation = new Quaternion(0, 0, rotGun.z, rotGun.w);
                                }
                            }
                        }
                    }
                    else
                    {
                        int i = Random.Range(1, 5);
                        if (i == numberChooseShoot)
                        {
                            Vector3 posGunOrigi = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 0);
                            if (MainScene.Instance.numEnemyBulletShow < maxBulletBoss)
                            {
                                // For k = -1..1, gocbanY = (5 - |k|) * 0.7: 3.5 down for the
                                // centre and 2.8 for the sides, a narrower fan.
                                for (int k = -1; k < 2; k++)
                                {
                                    float gocbanY;
                                    if (k <= 0)
                                    {
                                        gocbanY = (k + 5f) * 0.7f;
                                    }
                                    else
                                    {
                                        gocbanY = (-k + 5f) * 0.7f;
                                    }

									Transform bossBulletIns = PathologicalGames.PoolManager.Pools[EncryptManager.getInstance().decode("IzceAgY=")].Spawn (EncryptManager.getInstance().decode("ES0dAhAFESsWNQg="), Vector3.zero, Quaternion.identity);
                                    bossBulletIns.localScale = new Vector3(0.69f, 0.69f, 1);
                                    bossBulletIns.localPosition = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 10.0f);
                                    bossBulletIns.gameObject.GetComponent<SpriteRenderer>().sprite = s3bulletBoss;
                                    MainScene.Instance.numEnemyBulletShow++;
                                    Vector3 posGun = new Vector3(transGameObj_Cache.localPosition.x - k, transGameObj_Cache.localPosition.y - gocbanY, 0);
                                    Quaternion rotGun = Quaternion.LookRotation(posGun - posGunOrigi, transform.TransformDirection(Vector3.forward));
                                    bossBulletIns.transform.rotation = new Quaternion(0, 0, rotGun.z, rotGun.w);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
