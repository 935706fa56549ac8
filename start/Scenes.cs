// The start's scene builders: Unity would load these scenes from its editor files. Here each builder makes
// the game's real classes on placeholder objects (blank sprites), with the names, tags, collider sizes and
// inspector fields the scripts read, and wires the buttons as the scenes would.
using System;
using System.Collections.Generic;
using System.Linq;
using Holoville.HOTween.Path;
using PathologicalGames;
using UnityEngine;

public static class Scenes
{
    // A button: the click NGUI delivers runs what the scene wired to it.
    public class Click : MonoBehaviour
    {
        public Action onClick;
        void OnClick() { onClick(); }
    }

    public static readonly string[] clipNames = "homeBG mainBG main2BG clickButton showPopup gameWin bulletEnemy enemyDie enemyShow bossDie playerShow playerEnemy playerItem playerDie gameLose score highScore".Split(' ');
    static readonly string[] bulletNames = "bullet1_blue bullet2_violet bullet3_gold bullet4_cam bullet5_green bullet6_yellow bullet7_pink bullet8_light bullet9_phoenix bullet10_moon".Split(' ');
    static readonly string[] effectNames = "Effect_TrigerBullet_Enemy Effect_EnemyDie2 Effect_TrigerPlayer-Bullet Effect_TrigerItem Effect_PlayerDie".Split(' ');

    public static void Register()
    {
        World.scenes["Home"] = Home;
        World.scenes["SelectLevel"] = SelectLevel;
        World.scenes["Main"] = Main;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        g.tag = tag;
        g.SetActive(active);
        return g;
    }

    static GameObject Prefab(string name, string tag = "Untagged", float size = 0)
    {
        GameObject g = World.Prefab(name);
        g.tag = tag;
        if (size > 0) g.AddComponent<Collider2D>().size = new Vector3(size, size, 1);
        return g;
    }

    static GameObject Button(string name, GameObject parent, Action onClick, bool clickable = true)
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<BoxCollider>().enabled = clickable;
        g.AddComponent<Click>().onClick = onClick;
        return g;
    }

    static UILabel Label(string name, GameObject parent, bool active = true)
    {
        return Obj(name, parent, 0, 0, active).AddComponent<UILabel>();
    }

    static UISprite Sprite(GameObject g, string spriteName)
    {
        UISprite s = g.AddComponent<UISprite>();
        s.spriteName = spriteName;
        return s;
    }

    static TweenScale Tween(GameObject g, bool enabled, params EventDelegate.Callback[] onFinished)
    {
        TweenScale t = g.AddComponent<TweenScale>();
        t.enabled = enabled;
        foreach (EventDelegate.Callback c in onFinished) t.onFinished.Add(new EventDelegate(c));
        return t;
    }

    static HOPath Path(string name, GameObject parent, float x, float y, params float[] xy)
    {
        HOPath p = Obj(name, parent, x, y).AddComponent<HOPath>();
        p.Points = Enumerable.Range(0, xy.Length / 2).Select(i => new Vector3(xy[2 * i], xy[2 * i + 1], 0)).ToArray();
        return p;
    }

    // The objects every scene holds: the sound player (kept across scenes by TCore.SoundManager itself).
    static void Common()
    {
        GameObject g = Obj("SoundManager");
        TCore.SoundManager sound = g.AddComponent<TCore.SoundManager>();
        sound.musicSource = g.AddComponent<AudioSource>();
        sound.soundSource = g.AddComponent<AudioSource>();
        sound.clips = clipNames.Select(n => new AudioClip { name = n }).ToArray();
    }

    static void Home()
    {
        Common();
        Obj("Admob").AddComponent<ShowAdmob>();
        GameObject ui = Obj("UI Root");
        HomeScene home = Obj("HomeScene", ui).AddComponent<HomeScene>();
        home.popupExit = Obj("popupExit", ui, 0, 0, false);
        HomeButton buttons = Obj("HomeButton", ui).AddComponent<HomeButton>();
        GameObject setting = Obj("popupSetting", ui, 0, 0, false);
        PopupSetting popup = setting.AddComponent<PopupSetting>();
        Button("Play", ui, buttons.ButtonPlay);
        Button("Rate", ui, buttons.RateButton);
        Button("Setup", ui, () => { buttons.ButtonSetup(); setting.SetActive(true); });
        Button("Exit", ui, buttons.ButtonExit);
        home.btn_music = Button("Music", setting, popup.MusicButton);
        home.btn_sound = Button("Sound", setting, popup.SoundButton);
        Sprite(Obj("musicIcon", home.btn_music), "bt_music");
        Sprite(Obj("soundIcon", home.btn_sound), "bt_sound_on");
        Button("MoreGames", setting, popup.MoreGameButton);
        Button("Back", setting, () => { popup.BackButton(); setting.SetActive(false); });
        Button("Invite", setting, popup.ButtonInvFB);
        GameObject beak = Obj("beak", ui);
        Sprite(beak, "beak_1");
        beak.AddComponent<ChangeSpriteBreak>().timeDelay = 1f;
    }

    static GameObject LevelItem(string name, string bg)
    {
        GameObject item = Prefab(name);
        item.AddComponent<BoxCollider>();
        Sprite(Obj("bg", item), bg);
        item.AddComponent<LevelItemObj>().lNumLevel = Label("lNumLevel", item);
        return item;
    }

    static void SelectLevel()
    {
        Common();
        GameObject ui = Obj("UI Root");
        Obj("SelectLevelScene", ui).AddComponent<SelectLevelScene>().panelBG = Obj("panelBG", ui).AddComponent<UIPanel>();
        GetListLevel list = Obj("GetListLevel", ui).AddComponent<GetListLevel>();
        list.listLevel = Obj("listLevel", ui);
        for (int i = 1; i <= 110; i++) Sprite(Obj("slot " + i, list.listLevel, 0, -i), i % 3 == 0 ? "bg_lv_planet" : "bg_lv_space");
        list.levelItem = LevelItem("levelItem", "bg_lv");
        list.levelBossItem = LevelItem("levelBossItem", "bg_lv_boss");
        list.scrollBar = Obj("scrollBar", ui).AddComponent<UIScrollBar>();
        SelectLevelButton back = Obj("SelectLevelButton", ui).AddComponent<SelectLevelButton>();
        Button("Back", ui, back.ButtonBack);
    }

    static GameObject Ship(int n)
    {
        GameObject ship = Prefab("player" + n, "Player", 0.8f);
        PlayerController pc = ship.AddComponent<PlayerController>();
        pc.indexPlayer = n;
        pc.hp = 100 + 20 * (n - 1);
        pc.nameBulletDefault1 = "bullet1_blue1";
        pc.nameBulletDefault3 = "bullet1_blue3";
        pc.posAddBullet1 = Obj("posAddBullet1", ship, 0, 0.6f).transform;
        pc.posAddBullet21 = Obj("posAddBullet21", ship, -0.25f, 0.5f).transform;
        pc.posAddBullet22 = Obj("posAddBullet22", ship, 0.25f, 0.5f).transform;
        pc.posAddBullet31 = Obj("posAddBullet31", ship, -0.4f, 0.4f).transform;
        pc.posAddBullet33 = Obj("posAddBullet33", ship, 0.4f, 0.4f).transform;
        pc.shieldStart = Obj("shield", ship);
        return ship;
    }

    static EnemyController Enemy(string name, float hp, int score)
    {
        EnemyController e = Prefab(name, "enemy", 0.8f).AddComponent<EnemyController>();
        e.enemy_name = name;
        e.hp = hp;
        e.power = 20;
        e.numScore = score;
        e.s1Bullet = new Sprite { name = "bullet_1" };
        e.s3Bullet = new Sprite { name = "bullet_3" };
        e.s5Bullet = new Sprite { name = "bullet_5" };
        return e;
    }

    static GameObject Item(string name, int typeBullet, bool addBullet, bool shield)
    {
        GameObject item = Prefab(name, "itemEnemy", 0.6f);
        ItemInEnemyManager m = item.AddComponent<ItemInEnemyManager>();
        m.typeBullet = typeBullet;
        m.isAddBullet = addBullet;
        m.isShield = shield;
        Obj("icon", item).AddComponent<RotateItem>().typeItem = typeBullet > 0 ? TypeItemRotate.bullet : TypeItemRotate.moneyRotate;
        return item;
    }

    static BossController Boss(string name, float hp, List<GameObject> children, List<GameObject> items)
    {
        BossController b = Prefab(name, "boss", 1.6f).AddComponent<BossController>();
        b.enemy_name = name;
        b.hp = hp;
        b.numScore = 3000;
        b.s3bulletBoss = new Sprite { name = "bulletBoss_3" };
        b.s5bulletBoss = new Sprite { name = "bulletBoss_5" };
        b.tk2dClippedHpBoss = Obj("hpBar", Obj("hpBoss", b.gameObject, 0, 1.2f, false)).AddComponent<tk2dClippedSprite>();
        b.enemyChild = children;
        b.itemInEnemy = items;
        return b;
    }

    static void Main()
    {
        Common();
        GameObject cam = Obj("tk2dCamera");
        cam.transform.localPosition = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        GameObject ui = Obj("UI Root");
        MainScene main = Obj("MainScene").AddComponent<MainScene>();
        main.cameraRoot = Obj("cameraRoot", ui, 0, 0, false);
        main.parentEnemy = Obj("parentEnemy");
        main.enemyParentLvBoss = Obj("enemyParentLvBoss");
        main.tk2dClippedHpPlayer = Obj("hpPlayer", ui).AddComponent<tk2dClippedSprite>();
        main.lHpPlayer = Label("lHpPlayer", ui);
        main.lnumLifePlayer = Label("lnumLifePlayer", ui);
        GameObject[] ships = Enumerable.Range(1, 6).Select(Ship).ToArray();
        main.player1Prefab = ships[0]; main.player2Prefab = ships[1]; main.player3Prefab = ships[2];
        main.player4Prefab = ships[3]; main.player5Prefab = ships[4]; main.player6Prefab = ships[5];

        SpawnPool pool = Obj("Pools").AddComponent<SpawnPool>();
        pool.poolName = "Pools";
        foreach (string name in new[] { "bulletEnemy", "bulletBoss" })
        {
            GameObject b = Prefab(name, "bulletEnemy", 0.25f);
            BulletEnemy be = b.AddComponent<BulletEnemy>();
            be.speedBulletEnemy = name == "bulletBoss" ? 5f : 4f;
            be.hpBullet = be.hpStart = name == "bulletBoss" ? 2 : 1;
            be.power = name == "bulletBoss" ? 25 : 20;
            b.AddComponent<SpriteRenderer>();
            pool.prefabs.Add(b);
        }
        for (int t = 0; t < bulletNames.Length; t++)
            foreach (string end in new[] { "1", "3" })
            {
                GameObject b = Prefab(bulletNames[t] + end, "bullet", 0.2f);
                Bullet bullet = b.AddComponent<Bullet>();
                bullet.speedBullet = 10f;
                bullet.power = bullet.powerStart = 1f + 0.25f * t;
                bullet.posEffect = Obj("posEffect", b, 0, 0.3f).transform;
                pool.prefabs.Add(b);
            }
        foreach (string name in effectNames)
        {
            GameObject e = Prefab(name);
            e.AddComponent<EffectManager>().timeDestroy = 0.4f;
            pool.prefabs.Add(e);
        }
        EffectManager intro = Obj("Effect_Intro").AddComponent<EffectManager>();
        intro.typeEffect = TypeEffect.DestroyAuto;
        intro.timeDestroy = 1f;

        Obj("posTop", null, 0, 5.4f, true, "posTop").AddComponent<Collider2D>().size = new Vector3(20, 0.4f, 1);
        Obj("posBottom", null, 0, -5.4f, true, "posBottom").AddComponent<Collider2D>().size = new Vector3(200, 0.4f, 1);
        for (int i = 1; i <= 2; i++)
        {
            GameObject bg = Obj("bg" + i, null, 0, 9.6f * i);
            bg.AddComponent<BGMove>();
            bg.AddComponent<Scale>();
            Sprite(bg, "bg_space");
        }

        GameObject[] items = Enumerable.Range(2, 9).Select(t => Item("itemBullet" + t, t, false, false))
            .Concat(new[] { Item("itemAddBullet", 0, true, false), Item("itemShield", 0, false, true) }).ToArray();
        GameObject paths = Obj("Paths");
        LevelManager level = Obj("LevelManager").AddComponent<LevelManager>();
        level.enemyList = new List<EnemyController> { Enemy("enemy1", 3, 100), Enemy("enemy2", 5, 150), Enemy("enemy3", 8, 200) };
        level.itemList = items.ToList();
        level.pathsStartList = new List<HOPath> {
            Path("path1", paths, -4, 6, -2, 2, 0, 4, -2.4f, 3.6f), Path("path2", paths, 4, 6, 2, 2, 0, 4, -2.4f, 2.8f),
            Path("path3", paths, -4, 6, 0, 0, -2.4f, 2f), Path("path4", paths, 4, 6, 0, 0, -2.4f, 1.2f) };
        level.pathAttackList = new List<HOPath> {
            Path("attack1", paths, 0, 0, -2, 0, 0, -4, 2, 0), Path("attack2", paths, 0, 0, 2, 0, 0, -4, -2, 0),
            Path("attack3", paths, 0, 0, 0, -1, -2.4f, -3.6f, 2.4f, -3.6f, 0, -1) };
        main.getLevelManager = level;

        GetLevelBoss boss = Obj("GetLevelBoss").AddComponent<GetLevelBoss>();
        List<GameObject> children = level.enemyList.Take(2).Select(e => e.gameObject).ToList();
        boss.enemyBossList = new List<BossController> {
            Boss("boss1", 60, children, new List<GameObject> { items[9], items[10] }),
            Boss("boss2", 120, children, new List<GameObject> { items[0], items[10] }) };
        boss.pathsStartBossList = new List<HOPath> { Path("pathBoss", paths, 0, 7, 0, 5, 0, 2.5f) };
        boss.pathLeftList = new List<HOPath> { Path("pathLeft", paths, 0, 0, -2, 2.5f, 2, 2.5f, 0, 2.5f) };
        boss.pathRightList = new List<HOPath> { Path("pathRight", paths, 0, 0, 2, 2.5f, -2, 2.5f, 0, 2.5f) };
        main.getLevelBoss = boss;

        GameObject player = Obj("ReloadPlayer");
        player.AddComponent<BoxCollider>();
        ReloadPlayer reload = player.AddComponent<ReloadPlayer>();
        reload.tk2dCameraMain = cam.AddComponent<tk2dCamera>();
        main.reloadPlayer = reload;

        GameObject win = Obj("popupGameWin", ui, 0, 0, false);
        PopupGameWin pw = win.AddComponent<PopupGameWin>();
        Tween(win, true, pw.FinishPopupWin);
        pw.lScoreBonus = Label("lScoreBonus", win, false);
        pw.lTotalScore = Label("lTotalScore", win);
        pw.lHighScore = Label("lHighScore", win);
        Tween(pw.lHighScore.gameObject, false, pw.FinishHighScore);
        pw.sNewHigh = Obj("sNewHigh", win, 0, 0, false);
        pw.fade = Obj("fade", win);
        pw.fade.AddComponent<UISprite>().enabled = false;
        pw.panelBtnNext = Obj("panelBtnNext", win);
        pw.panelBtnReset = Obj("panelBtnReset", win);
        pw.panelBtnLevel = Obj("panelBtnLevel", win);
        Tween(pw.panelBtnNext, false);
        Tween(pw.panelBtnReset, false, pw.FinishScaleBtnReset);
        Tween(pw.panelBtnLevel, false);
        Button("Next", pw.panelBtnNext, pw.NextLevel, false);
        Button("Reset", pw.panelBtnReset, pw.ButtonReset, false);
        Button("Levels", pw.panelBtnLevel, pw.BackListLevel, false);

        GameObject lose = Obj("popupGameLose", ui, 0, 0, false);
        PopupGameLose pl = lose.AddComponent<PopupGameLose>();
        Tween(lose, true, pl.OnFinishPopup);
        pl.lScore = Label("lScore", lose);
        pl.lHighScore = Label("lHighScore", lose);
        Button("Retry", lose, pl.ButtonRetry);
        Button("Levels", lose, pl.BackListLevel);

        main.popupPause = Obj("popupPause", ui, 0, 0, false);
        PopupPause pp = main.popupPause.AddComponent<PopupPause>();
        pp.lNumLevel = Label("lNumLevel", main.popupPause);
        Button("Levels", main.popupPause, pp.BackListLevel);
        Button("Reset", main.popupPause, pp.Reset);
        Button("Resume", main.popupPause, pp.Resume);
        main.popupGameWin = win;
        main.popupGameLose = lose;
        Button("Pause", ui, main.ButtonPause);
    }
}
