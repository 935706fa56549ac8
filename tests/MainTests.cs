using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class MainTests : GameTest
{
    static LevelManager Level { get { return MainScene.Instance.getLevelManager; } }
    static List<EnemyController> Enemies { get { return Object.FindObjectsOfType<EnemyController>().ToList(); } }

    [Fact]
    public void NormalLevelSpawnsGathersAttacksAndWinsWhenAllAreKilled()
    {
        Play(1);
        Assert.Equal("mainBG", TCore.SoundManager.Instance.musicSource.clip.name);
        Assert.Equal(9, Level.totalEnemyStart);
        Wait(1.1f);
        Assert.Equal(new[] { 1, 2, 3, 4 }, Level.listEnemyShow.Select(e => e.enemyNum));
        Wait(8.8f);
        Assert.True(Level.isStartAttack);
        Assert.Contains(Level.listEnemyShow, e => e.pathPoinToAttack != null && !e.isCompletePoin);
        Assert.Equal(Enumerable.Range(0, Level.totalEnemy), Level.listEnemyShow.Select(e => e.indexInListEnemy));
        Assert.Equal(Level.totalEnemy, Enemies.Count);
        foreach (EnemyController e in Enemies) e.updateHP(100);
        World.Step();
        Assert.Equal(0, Level.totalEnemy);
        Assert.True(Shown("popupGameWin"));
        Assert.True(MainScene.Instance.isFinishLevel);
    }

    [Fact]
    public void EnemiesAtTheirPointsStartTheAttackWhenAKillLeavesOnlyThem()
    {
        Play(1);
        Wait(7.5f);
        Assert.False(Level.isStartAttack);
        foreach (EnemyController e in Enemies.Where(e => !e.isCompletePoin)) e.updateHP(100);
        Assert.True(Level.isStartAttack);
    }

    [Fact]
    public void ShipStartsShieldedMovesInsideBoundsAndFires()
    {
        Play(1);
        Wait(0.7f);
        Assert.True(Ship.shieldStart.activeSelf);
        Assert.Equal("100%", Label("lHpPlayer"));
        Wait(3);
        Assert.False(Ship.shieldStart.activeSelf);
        Cmd("drag 1 -2");
        Assert.Equal(new Vector3(1, -2, 0).ToString(), Ship.transform.position.ToString());
        Cmd("drag 10 10");
        Assert.Equal(new Vector3(MainScene.Instance.posRightX_Cache - 0.26f, 2, 0).ToString(), Ship.transform.position.ToString());
        Assert.True(MainScene.Instance.numBulletPlayerUse > 10);
        Assert.Contains(Object.FindObjectsOfType<Bullet>(), b => b.name == "bullet1_blue1");
    }

    [Theory]
    [InlineData(20, 1)]
    [InlineData(21, 2)]
    [InlineData(41, 3)]
    [InlineData(61, 4)]
    [InlineData(81, 5)]
    [InlineData(101, 6)]
    public void ShipByLevelTier(int level, int ship)
    {
        Play(level);
        Wait(0.7f);
        Assert.Equal(ship, Ship.indexPlayer);
    }

    [Theory]
    [InlineData(1, 1, "bullet1_blue1", 1)]
    [InlineData(5, 2, "bullet5_green1", 2)]
    [InlineData(10, 3, "bullet10_moon3", 2)]
    public void BulletTypeAndCountFromCacheGame(int type, int number, string name, int perShot)
    {
        CacheGame.SetTypeBullet(type);
        CacheGame.SetNumberBulletShoot(number);
        Play(1);
        Wait(1.2f);
        int used = MainScene.Instance.numBulletPlayerUse;
        Wait(0.22f);
        Assert.Equal(number, MainScene.Instance.numBulletPlayerUse - used);
        Assert.True(Object.FindObjectsOfType<Bullet>().Count(b => b.name == name) >= perShot);
    }

    [Fact]
    public void BulletsHitEnemiesScoreAndReturnToThePool()
    {
        Play(1);
        Wait(6);
        Assert.True(MainScene.Instance.numScore > 0);
        Assert.True(Enemies.Count < 9);
        Transform pool = PoolManager.Pools["Pools"].transform;
        Assert.Contains(pool.Cast<Transform>(), t => t.name == "Effect_TrigerBullet_Enemy");
        int made = pool.childCount;
        Wait(6);
        Assert.True(pool.childCount < made + 10);
        Assert.True(Object.FindObjectsOfType<Bullet>().All(b => b.transform.position.y < 5.5f));
    }

    [Fact]
    public void EnemyBulletCap()
    {
        Play(1);
        MainScene.Instance.numEnemyBulletShow = 100;
        Wait(8);
        Assert.Equal(0, Count("bulletEnemy"));
    }

    [Fact]
    public void HitCostsHpDeathTakesALifeAndRespawns()
    {
        CacheGame.SetTypeBullet(4);
        Play(1);
        Wait(3.7f);
        float hp = Ship.hp;
        EnemyBulletAtShip();
        Assert.Equal(hp - 20, Ship.hp);
        Assert.Equal((int)Ship.hp + "%", Label("lHpPlayer"));
        Ship.UpdateHpPlayer(100);
        World.Step();
        Assert.Null(Ship);
        Assert.Equal("0%", Label("lHpPlayer"));
        Assert.Equal("2", Label("lnumLifePlayer"));
        Assert.Equal(1, CacheGame.GetTypeBullet());
        Wait(1.1f);
        Assert.NotNull(Ship);
        Assert.Equal("100%", Label("lHpPlayer"));
    }

    [Fact]
    public void LastLifeShowsTheLosePopup()
    {
        Play(1);
        CacheGame.SetNumberLifePlayer(1);
        Wait(0.7f);
        Ship.UpdateHpPlayer(1000);
        World.Step();
        Assert.True(Shown("popupGameLose"));
        Assert.True(MainScene.Instance.isFinishLevel);
        Assert.Null(Ship);
    }

    [Fact]
    public void ShieldsBlockDamage()
    {
        Play(1);
        Wait(0.7f);
        EnemyBulletAtShip();
        Assert.Equal(100, Ship.hp);
        Wait(3);
        Object.Instantiate(Level.GetItemByName("itemShield"), Ship.transform.position, Quaternion.identity);
        World.Step();
        Assert.Equal(1, CacheGame.GetShield());
        Assert.True(Ship.shieldStart.activeSelf);
        float hp = Ship.hp;
        EnemyBulletAtShip();
        Assert.Equal(hp, Ship.hp);
        Wait(6.9f);
        Assert.Equal(2, CacheGame.GetShield());
        hp = Ship.hp;
        EnemyBulletAtShip();
        Assert.Equal(hp - 20, Ship.hp);
    }

    [Theory]
    [InlineData("itemBullet7", 1, 7, 1)]
    [InlineData("itemAddBullet", 2, 0, 3)]
    [InlineData("itemAddBullet", 3, 0, 3)]
    public void ItemsChangeBullets(string item, int numberBefore, int type, int numberAfter)
    {
        Play(1);
        CacheGame.SetNumberBulletShoot(numberBefore);
        Wait(0.7f);
        Object.Instantiate(Level.GetItemByName(item), Ship.transform.position + new Vector3(0, 2, 0), Quaternion.identity);
        Assert.Equal(1, Count("itemEnemy"));
        Wait(1.5f);
        Assert.Equal(0, Count("itemEnemy"));
        Assert.Equal(type, CacheGame.GetTypeBullet());
        Assert.Equal(numberAfter, CacheGame.GetNumberBulletShoot());
    }

    [Fact]
    public void KilledEnemyDropsItsItem()
    {
        Play(1);
        Wait(1.1f);
        EnemyController second = Level.listEnemyShow[1];
        Assert.Equal("itemShield", second.itemInEnemy.name);
        second.updateHP(100);
        World.Step();
        Assert.Equal(1, Count("itemEnemy"));
        Assert.True(Shown("Effect_EnemyDie2"));
        Wait(0.5f);
        Assert.False(Shown("Effect_EnemyDie2"));
        Assert.True(MainScene.Instance.numScore > 90);
    }

    [Fact]
    public void BossLevelFliesInSendsChildrenAndWinsOnDeath()
    {
        Play(3);
        Assert.Equal("main2BG", TCore.SoundManager.Instance.musicSource.clip.name);
        BossController boss = Object.FindObjectOfType<BossController>();
        Assert.Equal("Enemy_BOSS", boss.name);
        Wait(19);
        Assert.True(boss.transform.position.y < 3);
        Assert.True(MainScene.Instance.enemyParentLvBoss_Cache.childCount > 0);
        boss.updateHP(boss.hp - 15);
        Assert.Equal(-0.75f, boss.tk2dClippedHpBoss.ClipRect.x, 3);
        Assert.True(boss.parentHpFilledBoss_Cache.activeSelf);
        boss.updateHP(1000);
        World.Step();
        Assert.Null(Object.FindObjectOfType<BossController>());
        Assert.InRange(MainScene.Instance.numScore, 2900, 3000);
        Assert.False(MainScene.Instance.enemyParentLvBoss.activeSelf);
        Assert.Equal(1, Count("itemEnemy"));
        Assert.True(Shown("popupGameWin"));
    }
}
