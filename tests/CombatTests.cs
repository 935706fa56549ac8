using PathologicalGames;
using UnityEngine;
using Xunit;
using static Scenes;

// The level scene is not in the build (its name is hidden), so these tests set up as much of it as a hit reaches.
public class CombatTests : GameTest
{
    static MainScene Level()
    {
        Home();
        MainScene main = null;
        World.Load(() =>
        {
            GameObject scene = Obj("MainScene");
            main = scene.AddComponent<MainScene>();
            main.getLevelManager = scene.AddComponent<LevelManager>();
            main.getLevelBoss = scene.AddComponent<GetLevelBoss>();
            main.parentEnemy = main.enemyParentLvBoss = scene;
            main.popupGameWin = Obj("popupGameWin", null, false);
            main.popupGameLose = Obj("popupGameLose", null, false);
            main.tk2dClippedHpPlayer = scene.AddComponent<tk2dClippedSprite>();
            main.lHpPlayer = scene.AddComponent<UILabel>();
            main.lnumLifePlayer = Obj("numLife").AddComponent<UILabel>();
            main.reloadPlayer = Obj("ReloadPlayer").AddComponent<ReloadPlayer>();
            main.reloadPlayer.tk2dCameraMain = Obj("Camera").AddComponent<tk2dCamera>();
            main.reloadPlayer.tk2dCameraMain.gameObject.AddComponent<Camera>();
            GameObject effect = Obj(EncryptManager.placeholder, null, false);
            effect.AddComponent<EffectManager>();
            SpawnPool pool = Obj("Pool").AddComponent<SpawnPool>();
            pool.poolName = EncryptManager.placeholder;
            pool.prefabs.Add(effect);
        });
        return main;
    }

    [Fact]
    public void AnEnemyHitTwiceInOneFrameDiesOnce()
    {
        MainScene main = Level();
        LevelManager level = main.getLevelManager;
        EnemyController first = Obj("Enemy").AddComponent<EnemyController>();
        EnemyController second = Obj("Enemy").AddComponent<EnemyController>();
        level.listEnemyShow.AddRange(new[] { first, second });
        level.totalEnemy = 2;
        second.indexInListEnemy = 1;
        first.hp = 1;
        first.updateHP(5);
        first.updateHP(5);
        Assert.Equal(new[] { second }, level.listEnemyShow);
        Assert.Equal(1, level.totalEnemy);
        Assert.False(main.popupGameWin.activeSelf);
    }

    [Fact]
    public void ThePlayerHitTwiceInOneFrameDiesOnce()
    {
        Level();
        GameObject go = Obj("Player", null, false);
        PlayerController player = go.AddComponent<PlayerController>();
        player.posAddBullet1 = player.posAddBullet21 = player.posAddBullet22 = player.posAddBullet31 = player.posAddBullet33 = go.transform;
        player.hp = 1;
        go.SetActive(true);
        World.Step();
        player.UpdateHpPlayer(5);
        player.UpdateHpPlayer(5);
        Assert.Single(Object.FindObjectsOfType<EffectManager>());
    }
}
