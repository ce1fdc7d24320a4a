// Part of the host that builds in code the round's scene (Gameplay, arena, ground, silo fire points) and every prefab a round spawns.
using UnityEngine;

static partial class Scene
{
    /// <summary>
    /// Scene.Build calls this after BuildMenus, which matters because RoundScene.Build reads Gui,
    /// MainCamera, MusicPlayer and Crosshair from the menus part.
    /// </summary>
    static void BuildGameplay() => RoundScene.Build();

    /// <summary>
    /// Build is the only public member; each helper above it is used only from there, and each
    /// prefab it makes is built once and handed to the scripts by reference.
    /// </summary>
    static class RoundScene
    {
        /// <summary>
        /// SpawnY is the height of EnemySpawnLocation and, negated, the offset that puts the
        /// tutorial's Origin and hints at the world origin; TargetY is the height of every city and
        /// silo sprite; TargetX slot 0 is unused, and the shields reuse slots 1-6.
        /// </summary>
        const float SpawnY = 4.5f, TargetY = -3f;
        // x of the targets by TargetScript number: cities 1-6, silos 7-9
        static readonly float[] TargetX = { 0, -3.4f, -2.3f, -1.2f, 1.2f, 2.3f, 3.4f, -4.5f, 0, 4.5f };

        // ---- helpers ----
        static T Add<T>(GameObject go) where T : Component, new() => Engine.Add<T>(go);
        /// <summary>
        /// A new child at (x, y) gets a MeshRenderer before its TextMesh, and only the text is set;
        /// no translation key is attached here.
        /// </summary>
        static TextMesh Txt(string name, GameObject parent, float x, float y, string text)
        {
            var go = Obj(name, parent, x, y);
            Add<MeshRenderer>(go);
            var t = Add<TextMesh>(go);
            t.text = text;
            return t;
        }
        /// <summary>
        /// All ten language fields of TranslateThisUnique are given the same string, so every
        /// language field holds s.
        /// </summary>
        static void Words(TextMesh t, string s)
        {
            var w = Add<TranslateThisUnique>(t.gameObject);
            w.english = w.russian = w.german = w.chinesesimp = w.spanish = w.french = w.italian = w.portuguese = w.japanese = w.korean = s;
        }
        /// <summary>
        /// Each read builds a new opaque white colour.
        /// </summary>
        static Color White => new Color(1, 1, 1, 1);
        /// <summary>
        /// A child holding just a ParticleSystem, used as a mover's trail particle.
        /// </summary>
        static GameObject Fx(string name, GameObject parent) { var go = Obj(name, parent); Add<ParticleSystem>(go); return go; }
        static GameObject Trail(GameObject parent)
        {
            var go = Obj("Trail", parent);
            // TrailRenderer.time is the trail's length in seconds, so each trail covers the last
            // second of movement.
            Add<TrailRenderer>(go).time = 1f;
            Add<FadeTrailThenDestroy>(go).enabled = false; // the scripts enable it when the trail is let go
            return go;
        }
        static ScoreExplode Score(GameObject parent)
        {
            // The popup text starts empty and at scale 0, so nothing shows until it is scaled up;
            // it draws on the Foreground layer at order 50.
            var t = Txt("Score", parent, 0, 0, "");
            var go = t.gameObject;
            go.transform.localScale = new Vector3(0, 0, 0);
            var l = Add<SetRenderingLayer>(go); l.sortingLayer = "Foreground"; l.sortingOrder = 50;
            var s = Add<ScoreExplode>(go); s.actualText = t; s.moveSpeed = 0.05f; s.shrinkSpeed = 0.08f;
            return s;
        }
        // a particle burst that cleans itself up
        static GameObject Puff(string name, float life)
        {
            // The root carries both the particles and the timer, with timer2 set to life; callers
            // pass 1.5 to 3.
            var p = Engine.Prefab(name);
            Add<ParticleSystem>(p);
            Add<DestroyAfterTime>(p).timer2 = life;
            return p;
        }
        // an enemy explosion: the tagged child carries Enemy_MissileExplosion and the trigger; it grows to ~size/2 world units then shrinks (~1 s)
        static GameObject EnemyBoom(string name, float size, float speed)
        {
            // The child's sphere has radius 0.5, so at a scale of customSize its radius is size/2:
            // size 1.5 gives 0.75 world units; the root carries a 3 s timer.
            var root = Engine.Prefab(name);
            Add<DestroyAfterTime>(root).timer2 = 3;
            var ex = Spr("Explosion", root, 0, 0, "EnemyMissileExplosion");
            Add<LowerSpriteLayerOverTime>(ex);
            Engine.Sphere(ex, 0.5f);
            var e = Add<Enemy_MissileExplosion>(ex);
            e.explosion = ex; e.customSize = size; e.explodeSpeed = speed;
            return root;
        }
        // a moving body under its parent (the scripts destroy transform.parent.gameObject), with trail, trail particle, score popup,
        // and, when aimed, a target and an off-screen indicator beside it
        class Rig { public GameObject root, body, target, indicator, trail, particle; public ScoreExplode score; }
        static Rig Mover(string name, float radius, bool aimed, string tag = null)
        {
            // The body is a child of the root, so a script on the body that reaches
            // transform.parent gets the root; trail, trail particle and score popup are children
            // of the body and move with it.
            var r = new Rig { root = Engine.Prefab(name) };
            r.body = Spr("Body", r.root, 0, 0, tag);
            Engine.Sphere(r.body, radius);
            r.trail = Trail(r.body);
            r.particle = Fx("TrailParticle", r.body);
            r.score = Score(r.body);
            // Target and indicator are siblings of the body under the root, not its children, so
            // they stay put while the body moves.
            if (aimed)
            {
                r.target = Obj("Target", r.root);
                r.indicator = Spr("Indicator", r.root);
                Add<IndicatorFade>(r.indicator);
            }
            return r;
        }
        static Enemy_Missile Missile(string name, float radius, GameObject boom, GameObject big, GameObject small, GameObject puff)
        {
            // Every Enemy_Missile prefab gets the same three explosion prefabs and split puff;
            // callers set one flag afterwards to tell them apart.
            var r = Mover(name, radius, true);
            var m = Add<Enemy_Missile>(r.body);
            m.target = r.target; m.indicator = r.indicator; m.trail = r.trail; m.trailParticle = r.particle; m.scoreActual = r.score;
            m.enemyMissileExplode = boom; m.enemyMissileExplodeLarge = big; m.enemyMissileExplodeSmall = small; m.extraMissileParticle = puff;
            return m;
        }
        /// <summary>
        /// For a script on a body, this is the prefab root that a spawner must be handed.
        /// </summary>
        static GameObject Root(Component c) => c.transform.parent.gameObject;
        // a city (1-6) or silo (7-9) under its parent; the dummy is the silo that rises from the ground while rebuilt
        static GameObject Target(int n, bool dummy, GameObject cityBoom, GameObject siloBoom)
        {
            // Names follow kind and number: Target(3, false) makes City3, Target(8, false) Silo8
            // and Target(8, true) DummySilo8; silos get a 0.8-wide box, cities 0.6.
            var root = Engine.Prefab((dummy ? "DummySilo" : n > 6 ? "Silo" : "City") + n);
            var t = Spr("Target", root, TargetX[n], TargetY, "Target");
            Engine.Box(t, new Vector3(n > 6 ? 0.8f : 0.6f, 0.4f, 10));
            var s = Add<TargetScript>(t);
            s.targetNumber = n; s.targetExplodeCity = cityBoom; s.targetExplodeSilo = siloBoom;
            // Only real silos get the red sprite and a reload meter; each meter sets exactly one
            // flag, 7 left, 8 center, 9 right, the same flags Program.Show matches for its L C R
            // reload column.
            if (n > 6 && !dummy)
            {
                var red = Spr("RedSilo", t);
                var m = Add<Player_SiloReloadMeter>(Spr("ReloadMeter", t, 0, 0.3f));
                m.redSilo = red.GetComponent<SpriteRenderer>();
                m.missileSiloLeftReload = n == 7; m.missileSiloCenterReload = n == 8; m.missileSiloRightReload = n == 9;
            }
            return root;
        }
        // the pick-up flash of a powerup: an expanding ring that fades, and its name growing and fading
        static GameObject PickUp(string name, string label)
        {
            // The root has a 3 s timer; the ring grows toward growTo 3 at speed 0.05 while fading
            // at 0.03, with its own SpriteRenderer as the one to fade; the label sits 0.5 above in
            // white.
            var root = Engine.Prefab(name);
            Add<DestroyAfterTime>(root).timer2 = 3;
            var ring = Spr("Ring", root);
            var e = Add<ExpandFadeDestroy>(ring);
            e.targets = ring; e.targetsAlpha = new Renderer[] { ring.GetComponent<SpriteRenderer>() };
            e.speed = 0.05f; e.fadeSpeed = 0.03f; e.growTo = 3;
            var f = Add<TextExpandFade>(Txt("Label", root, 0, 0.5f, label).gameObject);
            f.textColor = White; f.speed = 0.003f;
            return root;
        }
        // the screen tint while a timed powerup is on, with markers over the silos still standing
        static GameObject Backdrop(string name)
        {
            // Each backdrop has FadeAfterTime with howLong 6 and speed 1, DestroyIfGameplayEnds,
            // and FlashColors cycling through three colours, all at alpha 0.2.
            var b = Engine.Prefab(name);
            Add<SpriteRenderer>(b);
            var f = Add<FadeAfterTime>(b); f.howLong = 6; f.speed = 1;
            Add<DestroyIfGameplayEnds>(b);
            Add<FlashColors>(b).colors = new[] { new Color(1, 1, 1, 0.2f), new Color(0.65f, 0.2f, 0.2f, 0.2f), new Color(0.2f, 0.4f, 0.9f, 0.2f) };
            var p = Add<PowerupActiveTargets>(b);
            // The markers sit at the silo x positions -4.5, 0 and 4.5 and start inactive.
            p.target07 = Spr("SiloMark7", b, -4.5f, -2.5f); p.target08 = Spr("SiloMark8", b, 0, -2.5f); p.target09 = Spr("SiloMark9", b, 4.5f, -2.5f);
            p.target07.SetActive(false); p.target08.SetActive(false); p.target09.SetActive(false);
            return b;
        }
        /// <summary>
        /// Order matters: explosions and puffs come first because enemies, player missiles and
        /// powerups reference them, and the Gameplay object comes last since it takes most of the
        /// prefabs built above.
        /// </summary>
        public static void Build()
        {
            // ---- explosions and effects ----
            var eBoom = EnemyBoom("EnemyMissileExplosion", 1, 0.025f);
            // With the 0.5 sphere, the large explosion reaches radius 0.75 and the small one 0.35;
            // their speeds are 0.03 and 0.02 against 0.025 for the normal one.
            var eBig = EnemyBoom("EnemyMissileExplosionLarge", 1.5f, 0.03f);
            var eSmall = EnemyBoom("EnemyMissileExplosionSmall", 0.7f, 0.02f);
            var splitPuff = Puff("SplitParticle", 1.5f);
            var dropPuff = Puff("BombAppearParticle", 1.5f);
            // Only the bomb-drop puff also carries IfPausedDestroy.
            Add<IfPausedDestroy>(dropPuff);
            // The child carries the PlayerMissileExplosion tag that Show's blast list matches; the
            // root has a 4 s timer, and the script's enemyMissileExplode field gets eBoom.
            var pBoom = Engine.Prefab("PlayerMissileExplosion");
            Add<DestroyAfterTime>(pBoom).timer2 = 4;
            var pex = Spr("Explosion", pBoom, 0, 0, "PlayerMissileExplosion");
            Engine.Sphere(pex, 0.6f); // grows to scale 1 (upgrades 1.5, powerup 2.5+) and shrinks, ~1.9 s
            var pe = Add<Player_MissileExplosion>(pex);
            pe.explosion = pex; pe.enemyMissileExplode = eBoom;
            // City and silo explosions differ only in name: both are 2 s puffs with a particle
            // renderer, LowerSpriteLayerOverTime set for particles rather than a sprite, and a
            // debris sprite with a 1.5 s shrink.
            GameObject cityBoom = Puff("CityExplosion", 2), siloBoom = Puff("SiloExplosion", 2);
            foreach (var b in new[] { cityBoom, siloBoom })
            {
                Add<ParticleSystemRenderer>(b);
                var l = Add<LowerSpriteLayerOverTime>(b); l.isSprite = false; l.isParticle = true;
                Add<ShrinkandDestroy>(Spr("Debris", b)).timeToShrink = 1.5f;
            }

            // ---- enemies ----
            var normal = Missile("EnemyMissile", 0.1f, eBoom, eBig, eSmall, splitPuff);
            var large = Missile("EnemyMissileLarge", 0.15f, eBoom, eBig, eSmall, splitPuff); large.isLargeMissile = true;
            var small = Missile("EnemyMissileSmall", 0.08f, eBoom, eBig, eSmall, splitPuff); small.isSmallMissile = true;
            // splinters (isExtraMissile keep the splitting missile's position); two prefabs so a splinter's own splinter is a prefab, not itself
            var x1 = Missile("EnemyMissileExtra", 0.1f, eBoom, eBig, eSmall, splitPuff); x1.isExtraMissile = true;
            var x2 = Missile("EnemyMissileExtra", 0.1f, eBoom, eBig, eSmall, splitPuff); x2.isExtraMissile = true;
            var bomb = Missile("PlaneBomb", 0.1f, eBoom, eBig, eSmall, splitPuff); bomb.isPlaneBomb = true;
            // With this wiring, normal, large, small, bomb and x2 split into x1, and x1 splits
            // into x2, so successive splinters alternate between the two prefabs.
            normal.extraMissile = large.extraMissile = small.extraMissile = bomb.extraMissile = x2.extraMissile = Root(x1);
            x1.extraMissile = Root(x2);

            // The plane body has a 0.8 by 0.3 box, a flickering light, and three bomb spawn points
            // at x -0.25, 0 and 0.25 just below it; its bomb is the PlaneBomb root.
            var plane = Engine.Prefab("EnemyPlane");
            var pb = Spr("Plane", plane);
            Engine.Box(pb, new Vector3(0.8f, 0.3f, 10));
            Add<FlickerTexture>(Spr("Light", pb, 0, 0.1f)).maxTime = 0.3f;
            var ep = Add<Enemy_Plane>(pb);
            ep.enemyPlaneExplode = eBig; ep.enemyPlaneExplodeSmall = eSmall; ep.bomb = Root(bomb); ep.bombAppearParticle = dropPuff;
            ep.bombSpawn01 = Spr("BombSpawn01", pb, -0.25f, -0.2f); ep.bombSpawn02 = Spr("BombSpawn02", pb, 0, -0.2f); ep.bombSpawn03 = Spr("BombSpawn03", pb, 0.25f, -0.2f);
            ep.target = Obj("Target", plane, 0, 20, "EnemyPlaneTarget"); // Start moves it across the screen
            Engine.Box(ep.target, new Vector3(0.3f, 1, 10));
            ep.scoreActual = Score(pb);

            // The smart bomb is wired like an aimed missile but has only the large explosion; its
            // main and sub sprites go to the script as renderers.
            var sb = Mover("EnemySmartBomb", 0.15f, true);
            var s = Add<Enemy_SmartBomb>(sb.body);
            s.target = sb.target; s.indicator = sb.indicator; s.trail = sb.trail; s.trailParticle = sb.particle; s.scoreActual = sb.score;
            s.enemysmartBombExplode = eBig;
            s.smartBombSprite = sb.body.GetComponent<SpriteRenderer>();
            s.smartBombSpriteSub = Spr("SpriteSub", sb.body).GetComponent<SpriteRenderer>();
            // The detector is a child of the body with a sphere of radius 1.2, eight times the
            // body's 0.15.
            var det = Obj("Detector", sb.body);
            var d = Add<Enemy_SmartBomb_Detector>(det);
            d.smartBomb = sb.body; d.detector = Engine.Sphere(det, 1.2f); d.speed = 0.05f; // dodges ~5 frames, then closes in

            // The scatterer's bomb is not aimed, so it has no target or indicator, and its body
            // has no tag; it is the only mover here given a Rigidbody.
            var scb = Mover("ScattererBomb", 0.1f, false);
            Add<Rigidbody>(scb.body);
            var sbb = Add<Enemy_ScattererBomb>(scb.body);
            sbb.enemyscattererBombExplode = eSmall; sbb.trail = scb.trail; sbb.trailParticle = scb.particle; sbb.scoreActual = scb.score;
            var scat = Engine.Prefab("EnemySmartPlane");
            var sp = Spr("Scatterer", scat);
            Engine.Box(sp, new Vector3(1f, 0.35f, 10));
            var es = Add<Enemy_Scatterer>(sp);
            es.enemyScattererExplode = eBig; es.enemyScattererExplodeSmall = eSmall; es.bomb = scb.root; es.scoreActual = Score(sp);
            // The five spawn points run from x -0.4 to 0.4 in steps of 0.2, with X rotations of
            // 60, 75, 90, 105 and 120 degrees; i = 2 is 90 degrees at x 0.
            var spawns = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                spawns[i] = Spr("BombSpawn0" + (i + 1), sp, -0.4f + 0.2f * i, -0.2f);
                spawns[i].transform.rotation = Quaternion.Euler(60 + 15 * i, 90, 0); // forward fans out downwards in the x-y plane
            }
            es.bombSpawn01 = spawns[0]; es.bombSpawn02 = spawns[1]; es.bombSpawn03 = spawns[2]; es.bombSpawn04 = spawns[3]; es.bombSpawn05 = spawns[4];
            es.target = Obj("Target", scat, 0, 20, "EnemyPlaneTarget");
            Engine.Box(es.target, new Vector3(0.3f, 1, 10));

            // ---- tutorial ----
            var tut = Engine.Prefab("Tutorial");
            // The tutorial root carries three destroy scripts: on gameplay ending, on pause, and a
            // 12 s timer.
            Add<DestroyIfGameplayEnds>(tut); Add<IfPausedDestroy>(tut); Add<DestroyAfterTime>(tut).timer2 = 12;
            var tt = Txt("TutorialText", tut, 0, 1.5f, "DEFEND YOUR CITIES");
            Words(tt, "DEFEND YOUR CITIES");
            // langSize has ten entries, matching the ten language fields Words fills.
            Add<TranslateThisSpecialFont>(tt.gameObject).langSize = new[] { 60, 56, 56, 48, 60, 60, 60, 60, 48, 48 };
            Add<FadeAfterTime>(tt.gameObject).howLong = 6;
            // INCOMING sits above the main text at y 2.3 and flickers in white with times between
            // 0.1 and 0.4.
            var ft = Add<FlickerText>(Txt("Incoming", tut, 0, 2.3f, "INCOMING").gameObject);
            ft.minTime = 0.1f; ft.maxTime = 0.4f; ft.textColor = White;

            var tm = Mover("EnemyMissileTutorial", 0.1f, true);
            // The tutorial missile is wired like an aimed missile but gets only the normal
            // explosion.
            var et = Add<Enemy_MissileTutorial>(tm.body);
            et.target = tm.target; et.indicator = tm.indicator; et.trail = tm.trail; et.trailParticle = tm.particle; et.scoreActual = tm.score;
            et.enemyMissileExplode = eBoom;
            // the root sits at the spawn location; these two sit at the world origin so their localPosition is a world position
            Add<FollowThisSpecificThing>(Spr("Pointer", Obj("Origin", tm.root, 0, -SpawnY))).followThisObject = tm.body;
            var hints = Obj("TutorialHints", tm.root, 0, -SpawnY);
            var dis = Add<Enemy_Tutorial_Disconnect>(hints);
            dis.enabled = false; // the missile enables it when it goes; it then leaves the missile and fades
            dis.howLong = 0.5f; dis.speed = 0.5f;
            // Both hints share one spot 0.6 above the hints object; only the mouse hint flickers,
            // and both go to the fade list and to TutorialSwap.
            var mouse = Txt("MouseHint", hints, 0, 0.6f, "CLICK TO FIRE AT THE MISSILE");
            var pad = Txt("GamepadHint", hints, 0, 0.6f, "AIM WITH THE STICK, PRESS A TO FIRE");
            Add<FlickerObject>(mouse.gameObject).maxTime = 0.5f;
            dis.objectsToFade = new[] { mouse.gameObject, pad.gameObject };
            var sw = Add<TutorialSwap>(hints);
            sw.mouse = mouse.gameObject; sw.gamepad = pad.gameObject;
            et.tutorialObjects = dis;

            // ---- player missiles ----
            var pm = Engine.Prefab("PlayerMissile"); // the root is the target at the click
            // The marker on the root flickers with maxTime 0.2; the missile is a separate child
            // whose target field is the root itself.
            Add<FlickerTexture>(Spr("Marker", pm)).maxTime = 0.2f;
            var pmb = Spr("Missile", pm);
            var p = Add<Player_Missile>(pmb);
            p.target = pm; p.playerMissileExplosion = pBoom; p.trail = Trail(pmb); p.trailParticle = Fx("TrailParticle", pmb);

            // Homing and chain missiles use Mover without aiming, so neither has a target or
            // indicator, and both use the player explosion.
            var hm = Mover("PlayerMissileHoming", 0.15f, false);
            var h = Add<Player_MissileHoming>(hm.body);
            h.playerMissileExplosion = pBoom; h.trail = hm.trail; h.trailParticle = hm.particle;

            var cm = Mover("PlayerMissileChain", 0.15f, false);
            var c = Add<Player_MissileChain>(cm.body);
            c.playerMissileExplosion = pBoom; c.trail = cm.trail; c.trailParticle = cm.particle;
            // Nine popups: index 0 reuses the one Mover made and 1-8 are new children of the body;
            // each gets its own index as scoreText.
            c.scoreActual = new ScoreExplode[9];
            for (int i = 0; i < 9; i++) { c.scoreActual[i] = i == 0 ? cm.score : Score(cm.body); c.scoreActual[i].scoreText = i; }

            // ---- powerups ----
            var shieldPuff = Puff("ShieldSpawnParticle", 1.5f);
            var shieldGone = Puff("ShieldExplosion", 1.5f);
            var shields = Engine.Prefab("Powerup01Shields");
            // The root's tag is its master script's name; sh[0] stays empty so that sh[i] and
            // thisShield match the city numbers 1-6.
            shields.tag = "Player_Powerup01Master";
            Add<DestroyIfGameplayEnds>(shields);
            var sm = Add<Player_Powerup01Master>(shields);
            sm.powerup01SpawnExplosion = shieldPuff;
            var sh = new GameObject[7];
            for (int i = 1; i <= 6; i++)
            {
                // Each shield sits at its city's x and y -2.5, half a unit above the city sprites
                // at -3, with a 0.45 sphere.
                sh[i] = Spr("Shield0" + i, shields, TargetX[i], -2.5f);
                Engine.Sphere(sh[i], 0.45f);
                var ps = Add<Player_Powerup01>(sh[i]); ps.thisShield = i; ps.powerup01Explode = shieldGone;
            }
            sm.powerup01 = sh[1]; sm.powerup02 = sh[2]; sm.powerup03 = sh[3]; sm.powerup04 = sh[4]; sm.powerup05 = sh[5]; sm.powerup06 = sh[6];

            // The wave child carries PlayerPowerup02Explosion, the second tag Show's blast list
            // matches; the root has a 6 s timer.
            var wave = Engine.Prefab("Powerup02Bomb");
            Add<DestroyAfterTime>(wave).timer2 = 6;
            var wx = Spr("Wave", wave, 0, 0, "PlayerPowerup02Explosion");
            Engine.Sphere(wx, 0.5f);
            var w2 = Add<Player_Powerup02>(wx);
            w2.explosion = wx; w2.explodeSpeed = 0.15f; w2.enemyMissileExplode = eBoom; w2.scoreActual = Score(wave); // sweeps to radius 8 and back, ~3.5 s

            var pc = Engine.Prefab("PowerupContainer");
            var cb = Spr("Container", pc);
            Engine.Sphere(cb, 0.35f);
            var pu = Add<Player_PowerupContainer>(cb);
            // The container's target starts 20 units above the root with the PowerupTarget tag and
            // a tall box, and the burst particle hangs off the root rather than the body.
            pu.target = Obj("Target", pc, 0, 20, "PowerupTarget");
            Engine.Box(pu.target, new Vector3(0.3f, 1, 10));
            pu.burst = Add<ParticleSystem>(Obj("Burst", pc));
            Add<SimpleRotate>(Spr("Ring", cb)).speed = 2;
            var icons = Obj("Icons", cb);
            var ec = Add<ExpandContract>(icons); ec.lowScale = 0.9f; ec.highScale = 1.1f; ec.speed = 0.005f;
            // ic[0] stays empty so that icon i is named Powerup0i; the icons' parent pulses
            // between scale 0.9 and 1.1.
            var ic = new GameObject[9];
            for (int i = 1; i <= 8; i++) ic[i] = Spr("Powerup0" + i, icons);
            pu.powerup01 = ic[1]; pu.powerup02 = ic[2]; pu.powerup03 = ic[3]; pu.powerup04 = ic[4];
            pu.powerup05 = ic[5]; pu.powerup06 = ic[6]; pu.powerup07 = ic[7]; pu.powerup08 = ic[8];
            pu.scoreActual = Score(cb);
            // Only powerups 1, 2 and 8 spawn an object prefab; 3 to 7 get a backdrop instead, and
            // all eight get a pick-up flash.
            pu.spawnPowerup01 = shields; pu.spawnPowerup02 = wave; pu.spawnPowerup08 = cm.root;
            pu.spawnPowerup01explosion = PickUp("Powerup01Explosion", "SHIELDS");
            pu.spawnPowerup02explosion = PickUp("Powerup02Explosion", "BOMB");
            pu.spawnPowerup03explosion = PickUp("Powerup03Explosion", "RAPID FIRE");
            pu.spawnPowerup04explosion = PickUp("Powerup04Explosion", "BIG BLASTS");
            pu.spawnPowerup05explosion = PickUp("Powerup05Explosion", "FAST MISSILES");
            pu.spawnPowerup06explosion = PickUp("Powerup06Explosion", "HOMING");
            pu.spawnPowerup07explosion = PickUp("Powerup07Explosion", "SLOW DOWN");
            pu.spawnPowerup08explosion = PickUp("Powerup08Explosion", "CHAIN MISSILE");
            pu.spawnPowerup03Background = Backdrop("Powerup03Background");
            var rf = Spr("RapidFireRing", pu.spawnPowerup03Background); // leaves for the crosshair, fades with the powerup
            Add<FollowCrosshair>(rf); Add<FadeAfterTime>(rf).howLong = 6;
            pu.spawnPowerup04Background = Backdrop("Powerup04Background");
            pu.spawnPowerup05Background = Backdrop("Powerup05Background");
            pu.spawnPowerup06Background = Backdrop("Powerup06Background");
            pu.spawnPowerup07Background = Backdrop("Powerup07Background");

            // ---- the Gameplay object and the round's scene ----
            var gp = Obj("Gameplay", null);
            var g = Scene.Gameplay = Add<Gameplay>(gp);
            g.mainCamera = MainCamera; g.GameMusicPlayer = MusicPlayer; g.crosshair = Crosshair;
            g.enemySpawnLocation = Obj("EnemySpawnLocation", gp, 0, SpawnY);
            g.enemyMissile = Root(normal); g.enemyMissileSpecial = new[] { Root(large), Root(small) };
            g.enemyPlane = plane; g.enemySmartBomb = sb.root; g.enemySmartPlane = scat;
            g.powerupContainer = pc; g.missileCrosshair = pm; g.missileHoming = hm.root;
            g.tutorialPrefab = tut; g.enemyMissileTutorial = tm.root;
            // Both arrays have ten slots indexed by target number, with slot 0 left null; dummies
            // exist only for silos 7-9.
            g.TargetsToSpawn = new GameObject[10]; g.dummyTargetsToSpawn = new GameObject[10];
            for (int i = 1; i <= 9; i++) g.TargetsToSpawn[i] = Target(i, false, cityBoom, siloBoom);
            for (int i = 7; i <= 9; i++) g.dummyTargetsToSpawn[i] = Target(i, true, cityBoom, siloBoom);
            g.rebuildingDoneParticle = Puff("RebuildDoneParticle", 2);
            var end = Puff("EndRoundParticle", 3);
            // The end-of-round particle is the only one given ParticleIgnoreTime.
            Add<ParticleIgnoreTime>(end);
            g.endRoundParticle = end;
            // the silos' fire points stay in the scene; the silo targets come and go
            Obj("MissileSiloLeft", gp, -4.5f, -2.8f, "MissileSiloLeft");
            Obj("MissileSiloCenter", gp, 0, -2.8f, "MissileSiloCenter");
            Obj("MissileSiloRight", gp, 4.5f, -2.8f, "MissileSiloRight");
            // The rebuild particles sit under each silo at y -3.165, below the fire points at
            // -2.8.
            g.rebuilding07particle = Engine.Particles(Obj("Rebuilding07", gp, -4.5f, -3.165f), 1, true);
            g.rebuilding08particle = Engine.Particles(Obj("Rebuilding08", gp, 0, -3.165f), 1, true);
            g.rebuilding09particle = Engine.Particles(Obj("Rebuilding09", gp, 4.5f, -3.165f), 1, true);
            // ScreenBounds gets five children: the four edges and an empty transform.
            var bounds = Obj("ScreenBounds", gp);
            var sd = Add<ScreenBoundsDefine>(bounds);
            sd.screenLeft = Obj("ScreenLeft", bounds); sd.screenRight = Obj("ScreenRight", bounds);
            sd.screenTop = Obj("ScreenTop", bounds); sd.screenBottom = Obj("ScreenBottom", bounds);
            sd.emptyObject = Obj("Empty", bounds).transform;

            var arena = g.arena = Obj("Arena", gp);
            // The three progression sprites sit at y -3.4, -3 and -3.2; only the fade sprite gets
            // FadeInOut.
            g.progressionGround = Spr("ProgressionGround", arena, 0, -3.4f).GetComponent<SpriteRenderer>();
            var fade = Spr("ProgressionFade", arena, 0, -3f);
            g.progressionFade = fade.GetComponent<SpriteRenderer>();
            Add<FadeInOut>(fade);
            g.progressionGrid = Spr("ProgressionGrid", arena, 0, -3.2f).GetComponent<SpriteRenderer>();
            Engine.Box(Obj("Ground", arena, 0, -3.55f, "Ground"), new Vector3(40, 1.2f, 10)); // top at y -2.95, under every target

            // The score text and its flash overlap at y 3; the holder starts inactive, so neither
            // shows until it is switched on.
            var score = g.inGameScore = Obj("InGameScore", gp, 0, 3f);
            g.playerScoreText = Txt("ScoreText", score, 0, 0, "");
            g.playerScoreTextFlash = Txt("ScoreTextFlash", score, 0, 0, "");
            score.SetActive(false);

            var gui = Gui.gameGUI;
            // Under GUIManager's gameGUI, the round score is active in the hierarchy only while
            // that menu and it are both active, and it starts off.
            var ers = g.endRoundScore = Obj("EndRoundScore", gui, 0, 1.6f);
            Scene.Txt("RoundScoreLabel", ers, "", 0, 0.5f, "ROUNDSCORE");
            g.playerLastRoundText = Txt("RoundScore", ers, 0, 0, "0");
            ers.SetActive(false);
            g.endRoundUIButtons = EndRoundButtons; g.pauseButton = PauseButton; // GUIManager's post-round buttons and pause button
            // The best score hangs under the main menu; its text takes bestScore at build time,
            // before the first frame, and Program sets it again after that frame.
            var best = Obj("BestScore", Gui.mainMenu, 0, -2.3f);
            Scene.Txt("BestScoreLabel", best, "", -0.8f, 0, "BESTSCORE");
            g.topScore01 = Txt("TopScore", best, 1.2f, 0, SaveManager.bestScore.ToString());

            // MoveCrosshair goes on the crosshair from the menus part, as the last step of Build.
            Add<MoveCrosshair>(Crosshair);
        }
    }
}
