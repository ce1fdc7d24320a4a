// Part of the host: builds in code the menus' part of the scene (camera rig, GUIManager and its menus, input, audio, transitions, upgrade shop).
using System.Collections.Generic;
using UnityEngine;

static partial class Scene
{
    // GUIManager's post-round objects that Gameplay also points at (Gameplay.endRoundUIButtons and Gameplay.pauseButton).
    public static GameObject EndRoundButtons, PauseButton;
    static Dictionary<string, List<TextMesh>> tr;
    static TextMesh lbl; // the label of the last Item

    static GameObject Obj(string n, GameObject p, float x = 0, float y = 0, string tag = null)
    {
        var g = Engine.Create(n, p);
        g.transform.localPosition = new Vector3(x, y, 0);
        if (tag != null) g.tag = tag;
        return g;
    }

    static GameObject Spr(string n, GameObject p, float x = 0, float y = 0, string tag = null)
    {
        var g = Obj(n, p, x, y, tag);
        Engine.Add<SpriteRenderer>(g);
        return g;
    }

    // A text; with a key it is translated by TranslateThis.
    static TextMesh Txt(string n, GameObject p, string s, float x = 0, float y = 0, string key = null)
    {
        var t = Engine.Add<TextMesh>(Obj(n, p, x, y));
        t.text = s;
        if (key != null)
        {
            if (!tr.TryGetValue(key, out var l)) tr[key] = l = new List<TextMesh>();
            l.Add(t);
        }
        return t;
    }

    // A menu item: child 0 its highlight (flash 0: a sprite with SelectedFlashing; 1: a ">" text with SelectedFlashingText;
    // 2: the same with SelectedFlashingSpecial, which runs while paused), child 1 its label; tagged "Button", with a 2D collider.
    static GameObject Item(string n, GameObject menu, float x, float y, string key, string label, int flash = 0, float w = 3.2f, float h = 0.6f)
    {
        var g = Obj(n, menu, x, y);
        g.tag = "Button";
        Engine.Box2D(g, w, h);
        GameObject hl;
        if (flash == 0) Engine.Add<SelectedFlashing>(hl = Spr("Highlight", g));
        else
        {
            hl = Txt("Highlight", g, ">", -w / 2, 0).gameObject;
            if (flash == 1) Engine.Add<SelectedFlashingText>(hl); else Engine.Add<SelectedFlashingSpecial>(hl);
        }
        hl.SetActive(false);
        lbl = Txt("Label", g, label, 0, 0, key);
        return g;
    }

    // A pressed-look overlay (ButtonActivators), hidden until pressed.
    static GameObject Ov(GameObject p, string n = "Pressed")
    {
        var g = Spr(n, p);
        g.SetActive(false);
        return g;
    }

    // A text with its own strings in the ten languages, '|' between them (SaveManager.language order).
    static TextMesh Uniq(TextMesh t, string s)
    {
        var u = Engine.Add<TranslateThisUnique>(t.gameObject);
        var a = s.Split('|');
        u.english = a[0]; u.russian = a[1]; u.german = a[2]; u.chinesesimp = a[3]; u.spanish = a[4];
        u.french = a[5]; u.italian = a[6]; u.portuguese = a[7]; u.japanese = a[8]; u.korean = a[9];
        return t;
    }

    static AudioSource[] Srcs(GameObject p, string n, int k)
    {
        var g = Obj(n, p);
        var a = new AudioSource[k];
        for (int i = 0; i < k; i++) a[i] = Engine.Add<AudioSource>(g);
        return a;
    }

    static ParticleSystem Ps(string n, GameObject p) => Engine.Add<ParticleSystem>(Obj(n, p));

    // A short-lived particle prefab (the upgrade shop's level-gain bursts).
    static GameObject Fx(string n)
    {
        var g = Engine.Prefab(n);
        Engine.Add<ParticleSystem>(g);
        Engine.Add<DestroyAfterTime>(g).timer2 = 1.5f;
        return g;
    }

    // An attract-mode missile of the main menu: root > Missile (Menu_Missile) > Trail, TrailParticle; root > Target.
    static GameObject MenuMissile(string n, bool blue, GameObject boom)
    {
        var r = Engine.Prefab(n);
        var m = Spr("Missile", r);
        var mm = Engine.Add<Menu_Missile>(m);
        mm.isBlue = blue;
        mm.enemyMissileExplode = boom;
        mm.trail = Obj("Trail", m);
        Engine.Add<TrailRenderer>(mm.trail).time = 0.6f;
        Engine.Add<FadeTrailThenDestroy>(mm.trail).enabled = false;
        mm.trailParticle = Ps("TrailParticle", m).gameObject;
        mm.target = Obj("Target", r);
        return r;
    }

    // An upgrade card (k = power, reload, speed, rebuild): the fields of UpgradeMenu and UpgradeMenuExpander named after k.
    static GameObject Card(UpgradeMenu up, UpgradeMenuExpander ux, string k, string n, float x)
    {
        var K = k.ToUpper();
        var it = Item(n, up.gameObject, x, -0.3f, K, K, 0, 2.6f, 3.4f);
        lbl.transform.localPosition = new Vector3(0, 1.3f, 0);
        var t = typeof(UpgradeMenu);
        typeof(UpgradeMenuExpander).GetField(k).SetValue(ux, Spr("Card", it));
        var max = Spr("Maxed", it);
        Txt("Max", max, "MAX", 0, 0.2f, "MAX");
        max.SetActive(false);
        t.GetField(k + "Main").SetValue(up, new[] { Spr("Main", it), max });
        t.GetField(k + "Pecentage").SetValue(up, Txt("Level", it, "1", 0, 0.5f));
        t.GetField(k + "Text").SetValue(up, Txt("XP", it, "0 / 0", 0, -0.8f));
        Spr("XPBarBack", it, 0, -1.2f);
        var bar = Spr("XPBar", it, 0, -1.2f);
        bar.transform.localScale = new Vector3(0, 1, 1);
        t.GetField(k + "XPBar").SetValue(up, bar);
        t.GetField(k + "UpgradingParticle").SetValue(up, Engine.Particles(Obj("UpgradingParticle", it), 1, true)); // runs until the spending stops it
        return it;
    }

    static void BuildMenus()
    {
        tr = new Dictionary<string, List<TextMesh>>();

        // Camera rig: CameraShakeNew keeps the rig at the origin; the camera sits 35 in front of the play plane.
        CameraRig = Obj("CameraRig", null);
        var shake = Engine.Add<CameraShakeNew>(CameraRig);
        shake.shakeSmallIntensity = 0.05f; shake.shakeSmallDecay = 0.005f;
        shake.shakeBigIntensity = 0.15f; shake.shakeBigDecay = 0.01f;
        MainCamera = Engine.Create("Main Camera", CameraRig);
        MainCamera.transform.localPosition = new Vector3(0, 0, -35);
        MainCamera.tag = "MainCamera";
        Engine.Add<Camera>(MainCamera);
        Engine.Camera(MainCamera, 3.4f);

        // Audio: the music player first, then the pools of players; every clip a named blank.
        var am = Obj("AudioManager", null);
        Audio = Engine.Add<AudioManager>(am);
        MusicPlayer = Obj("GameMusicPlayer", am);
        Audio.GameMusicPlayer = Engine.Add<AudioSource>(MusicPlayer);
        Audio.ButtonsPlayer = Srcs(am, "ButtonsPlayer", 2);
        Audio.EffectsPlayer = Srcs(am, "EffectsPlayer", 4);
        Audio.EnemyExplodePlayer = Srcs(am, "EnemyExplodePlayer", 4);
        Audio.PlayerShootPlayer = Srcs(am, "PlayerShootPlayer", 4);
        foreach (var f in typeof(AudioManager).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(Audio, Engine.Clip(f.Name));

        Engine.Add<ControllerVibrate>(Obj("ControllerVibrate", null));
        var steam = Obj("SteamManager", null);
        Engine.Add<SteamManager>(steam);

        // GUIManager with the input, the pressed looks and the translations of every menu text.
        var gm = Obj("GUIManager", null);
        var gui = Gui = Engine.Add<GUIManager>(gm);
        Engine.Add<InputManager>(gm).guiManager = gui;
        var ba = Engine.Add<ButtonActivators>(gm);
        Engine.Add<TranslateThis>(gm);
        gui.steamManager = steam;
        gui.GameMusicPlayer = Audio.GameMusicPlayer;
        gui.borderGraphicsMain = Spr("BorderGraphicsMain", gm);
        Engine.Add<FadeInOut>(gui.borderGraphicsMain);
        Crosshair = gui.crossHair = Spr("Crosshair", null);
        Crosshair.tag = "Crosshair";
        Engine.Add<SimpleRotate>(Spr("Ring", Crosshair)).speed = 2;
        gui.enemiesBounds_LeftObject = Obj("EnemiesBoundsLeft", gm).transform;
        gui.enemiesBounds_RightObject = Obj("EnemiesBoundsRight", gm).transform;
        var unused = Obj("UnusedOverlays", gm); // pressed looks of menus this build has not (player select, restore purchase)
        unused.SetActive(false);

        // Splash: two logos that fly in to the centre.
        var sp = gui.splash = Obj("Splash", gm);
        var sd = Engine.Add<SplashDual>(sp);
        sd.lanlevex = Spr("Lanlevex", sp, 0, 8);
        Txt("Logo", sd.lanlevex, "LANLEVEX");
        sd.cysanex = Spr("Cysanex", sp, 0, -8);
        Txt("Logo", sd.cysanex, "CYSANEX STUDIOS");

        // Main menu (the tutorial item is in GUIManager's fields but not in this build's menu: kept hidden).
        var mm = gui.mainMenu = Obj("MainMenu", gm);
        var logo = Spr("Logo", mm, 0, 2.2f);
        Engine.Add<FlashColors>(logo).colors = new[] { new Color(1, 0.2f, 0.2f, 1), new Color(0.2f, 0.6f, 1, 1), new Color(1, 1, 1, 1) };
        Txt("Title", logo, "MISSILE COMMAND");
        var play = gui.mainMenuPlay = Item("MainPlayButton", mm, 0, 0.6f, "START", "START");
        var tut = gui.mainMenuTutorial = Item("Tutorial", mm, 0, -1.8f, "TUTORIAL", "TUTORIAL");
        var opt = gui.mainMenuOptions = Item("Options", mm, 0, -0.2f, "OPTIONS", "OPTIONS");
        var quit = gui.mainMenuQuit = Item("ExitGame", mm, 0, -1f, "QUIT", "QUIT");
        ba.MainMenu = new[] { Ov(play), Ov(tut), Ov(opt), Ov(quit), Ov(play, "PressedEarn"), Ov(play, "PressedEarn2") };
        ba.ThanksMenu = new[] { Ov(quit, "PressedThanks") };
        tut.SetActive(false);

        // Options.
        var om = gui.optionsMenu = Obj("OptionsMenu", gm);
        Txt("Title", om, "OPTIONS", 0, 2.6f, "OPTIONS");
        gui.optionsMenuLanguage = Item("Language", om, 0, 1.6f, "LANGUAGE", "ENGLISH");
        Engine.Add<TranslateThisSpecialFont>(lbl.gameObject).langSize = new[] { 40, 40, 40, 48, 40, 40, 40, 40, 48, 48 };
        var la = gui.languageArrows = Obj("LanguageArrows", om, 0, 1.6f);
        Item("Lang_ArrowLeft", la, -2.3f, 0, null, "<", 0, 0.8f);
        Item("Lang_ArrowRight", la, 2.3f, 0, null, ">", 0, 0.8f);
        var sfx = gui.optionsMenuSFX = Item("SFX_Toggle", om, 0, 0.8f, "SOUND", "SOUND");
        gui.optionsMenuSFXText = lbl.gameObject;
        gui.audioBar = Spr("AudioBar", sfx, 2.3f, 0);
        gui.audioArrows = Spr("AudioArrows", sfx, 2.3f, 0);
        var mus = gui.optionsMenuMusic = Item("Music_Toggle", om, 0, 0, "MUSIC", "MUSIC");
        gui.optionsMenuMusicText = lbl.gameObject;
        gui.musicBar = Spr("MusicBar", mus, 2.3f, 0);
        gui.musicArrows = Spr("MusicArrows", mus, 2.3f, 0);
        gui.optionsMenuVibrate = Item("VibrateToggle", om, 0, -0.8f, "VIBRATE", "VIBRATE");
        gui.optionsMenuVibrateText = lbl;
        var oback = gui.optionsMenuBack = Item("Back", om, 0, -2.2f, "BACK", "BACK");
        ba.OptionsMenu = new[] { Ov(oback), Ov(unused, "RestorePressed") };
        ba.PlayerSelectMenu = new[] { Ov(unused, "SelectPlayPressed"), Ov(oback, "SelectBackPressed"), Ov(unused, "SelectModePressed") };

        // In-round GUI and the post-round menu (its buttons shown by Gameplay at the end of a round).
        var gg = gui.gameGUI = Obj("GameGUI", gm);
        PauseButton = Item("Pause", gg, 5f, 3.1f, null, "II", 0, 0.7f, 0.5f);
        Engine.Add<MoveToBotRight>(PauseButton).moveToTopRight = true;
        var eb = EndRoundButtons = Obj("EndRoundUIButtons", gg);
        var lead = gui.gameplayMenuLeaders = Item("LeaderBoards", eb, 0, -0.4f, "LEADERBOARD", "LEADERBOARD", 1);
        var upg = gui.gameplayMenuUpgrade = Item("Upgrade", eb, 0, -1.1f, "UPGRADES", "UPGRADES", 1);
        var again = gui.gameplayMenuPlay = Item("MainPlayButton", eb, 0, -1.8f, "RESTART", "RESTART", 1);
        var gback = gui.gameplayMenuBack = Item("Back", eb, 0, -2.5f, "BACK", "BACK", 1);
        ba.GameplayMenu = new[] { Ov(upg), Ov(lead), Ov(again), Ov(gback) };
        var cd = Engine.Add<ConnectionDetection>(gg);
        cd.watchVideoAvailable = Uniq(Txt("Online", eb, "ONLINE", -4.5f, -3.1f), "ONLINE|ОНЛАЙН|ONLINE|在线|EN LÍNEA|EN LIGNE|ONLINE|ONLINE|オンライン|온라인").gameObject;
        cd.watchVideoUnavailable = Uniq(Txt("Offline", eb, "OFFLINE", -4.5f, -3.1f), "OFFLINE|ОФЛАЙН|OFFLINE|离线|SIN CONEXIÓN|HORS LIGNE|OFFLINE|OFFLINE|オフライン|오프라인").gameObject;
        eb.SetActive(false);

        // Pause menu (runs while Time.timeScale is 0: unscaled effects).
        var pm = gui.pauseMenu = Obj("PauseMenu", gm);
        var dim = Engine.Add<FadeInOut>(Spr("Dim", pm));
        dim.unscaled = true; dim.colorLow = 0.6f; dim.colorHigh = 0.8f;
        var fl = Engine.Add<FlickerText>(Txt("Title", pm, "PAUSED", 0, 1.2f, "PAUSED").gameObject);
        fl.flickerTextSpecial = true; fl.minTime = 0.4f; fl.maxTime = 1.2f; fl.textColor = new Color(1, 1, 1, 255);
        var res = gui.pauseMenuResume = Item("PauseMenuResume", pm, 0, 0, "RESUME", "RESUME", 2);
        var end = gui.pauseMenuEndRound = Item("PauseMenuEndRound", pm, 0, -0.8f, "ENDROUND", "END ROUND", 2);
        ba.PauseMenu = new[] { Ov(res), Ov(end) };

        // Upgrade shop: four cards (power, reload, speed, rebuild from the left, as GUIManager's left/right steps them).
        var um = gui.upgradeMenu = Obj("UpgradeMenu", gm);
        var up = Engine.Add<UpgradeMenu>(um);
        var ux = Engine.Add<UpgradeMenuExpander>(um);
        ux.lowScale = 1.6f; ux.highScale = 1.75f;
        up.level = new float[] { 500, 1000, 2000, 4000, 8000 };
        Txt("Title", um, "UPGRADES", 0, 3f, "UPGRADES");
        Txt("PointsLabel", um, "POINTS TO SPEND", 0, 2.5f, "POINTSTOSPEND");
        up.visibleScoreToSpend = Txt("Points", um, "0", 0, 2.05f);
        up.textFlasher = Uniq(Txt("NotEnough", um, "NOT ENOUGH POINTS", 0, 1.6f), "NOT ENOUGH POINTS|НЕДОСТАТОЧНО ОЧКОВ|NICHT GENUG PUNKTE|分数不足|PUNTOS INSUFICIENTES|PAS ASSEZ DE POINTS|PUNTI INSUFFICIENTI|PONTOS INSUFICIENTES|ポイントが足りません|포인트 부족");
        up.levelGainParticle = Fx("LevelGainParticle");
        up.levelGainParticleMax = Fx("LevelGainParticleMax");
        gui.upgradeMenuPower = Card(up, ux, "power", "UpgradePower", -4.2f);
        gui.upgradeMenuReload = Card(up, ux, "reload", "UpgradeReload", -1.4f);
        gui.upgradeMenuSpeed = Card(up, ux, "speed", "UpgradeSpeed", 1.4f);
        gui.upgradeMenuRebuild = Card(up, ux, "rebuild", "UpgradeRebuild", 4.2f);
        gui.upgradeMenuBack = Item("Back", um, 0, -2.8f, "BACK", "BACK");

        foreach (var g in new[] { mm, om, gg, pm, um }) g.SetActive(false);

        // Attract-mode missiles behind the main menu.
        var boom = Engine.Prefab("Menu_MissileExplosion");
        Engine.Add<SpriteRenderer>(boom);
        Engine.Add<Menu_MissileExplosion>(boom);
        var red = MenuMissile("Menu_Missile", false, boom);
        gui.missileToSpawn = new[] { red, red, MenuMissile("Menu_MissileBlue", true, boom) };

        // Transition walls (from below and above, meeting at y = 0), their particles, and the end-of-round scaling rings.
        var ts = Obj("TransitionSystem", null);
        var t = Engine.Add<TransitionSystem>(ts);
        t.leftBumper = Spr("LeftBumper", ts);
        t.rightBumper = Spr("RightBumper", ts);
        t.emptyObject = Obj("EmptyObject", ts).transform;
        t.topParticle = Ps("TopParticle", Obj("TopParticleHolder", ts));
        t.botParticle = Ps("BotParticle", Obj("BotParticleHolder", ts));
        t.exitBackground = Spr("ExitBackground", ts);
        t.first = Spr("First", ts);
        t.second = Spr("Second", ts);
        t.third = Spr("Third", ts);
        t.cover = Spr("Cover", ts);
        t.background = Spr("Background", ts);
    }
}
