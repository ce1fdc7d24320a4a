// The start: plays the Unity player's part for the scripts in src/. It builds the scene in code (Scene*.cs), runs
// frames of 1/60 s of game time and reads typed commands from stdin, one a line, until `quit` or the end of input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        int seed = 1;
        string data = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MissileCommand");
        // Arguments are read two at a time as flag and value, so a last word with no partner is
        // ignored and an unrecognised flag also skips the word after it; "--seed 7 --data out"
        // gives seed 7 and the data folder "out".
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            // A seed that is not an integer throws here, outside the command loop's handler, and
            // ends the program.
            if (args[i] == "--seed") seed = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
            else if (args[i] == "--data") data = args[i + 1];
        }
        // The data folder exists before Engine.Init receives it, and creating a folder that
        // already exists is not an error.
        System.IO.Directory.CreateDirectory(data);
        Engine.Init(seed, data);
        Scene.Build();
        Engine.Step();
        Scene.Gameplay.topScore01.text = SaveManager.bestScore.ToString(); // GUIManager.Start loaded the save in that first frame

        string line;
        // QuitRequested is checked before each read, so a quit requested during a command's frames
        // ends the loop without waiting for more input; end of input, where ReadLine gives null,
        // ends it too.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Each match is either a double-quoted run, taken without its quotes, or a run of
            // non-space characters: 'axis "Mouse X" 0.5' gives axis, Mouse X and 0.5, while an
            // unclosed '"ab' stays one word with its quote.
            var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
            // A blank or all-space line yields no words and is skipped without stepping a frame.
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            // Only format, argument and index errors print the usage list and let the loop go on;
            // "wait" with no number fails on w[1] with IndexOutOfRangeException and is reported,
            // while other exception types end the program.
            try { Run(words); }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("error: " + e.Message + " (commands: wait S, key K, hold K, release K, button A|B|X|Y|Start, axis NAME V, click X Y, show, quit)");
            }
        }
        return 0;
    }

    /// <summary>
    /// With the invariant culture, "0.5" parses the same on any system locale, with a dot as
    /// decimal separator.
    /// </summary>
    static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// Stepping stops early once quit is requested, so "wait 100" after a quit request steps no
    /// further frames.
    /// </summary>
    static void Frames(int n) { for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Step(); }

    /// <summary>
    /// A press spans two frames: the key is down for one Step and up for the next, so scripts see
    /// the press and the release on separate frames.
    /// </summary>
    static void Press(string name) { Engine.SetKey(name, true); Frames(1); Engine.SetKey(name, false); Frames(1); }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            // Seconds become 60 frames each, rounded: "wait 0.5" steps 30 frames, "wait 0.01" (0.6
            // frames) steps 1, and "wait 0.005" (0.3) steps none.
            case "wait": Frames((int)Math.Round(Num(w[1]) * 60)); break;
            case "key": Press(w[1]); break;
            // hold and release each step one frame so the new key state is seen before the next
            // command; a hold, a wait and a release together keep a key down for a chosen time.
            case "hold": Engine.SetKey(w[1], true); Frames(1); break;
            case "release": Engine.SetKey(w[1], false); Frames(1); break;
            // A gamepad button is the key named with " Button" appended, so "button A" presses "A
            // Button".
            case "button": Press(w[1] + " Button"); break;
            case "axis": Engine.SetAxis(w[1], Num(w[2])); Frames(1); break;
            // Three frames: the pointer moves first, so scripts see it at X Y before mouse button
            // 0 goes down on the second frame and up on the third.
            case "click":
                Engine.SetMouse(Num(w[1]), Num(w[2])); Frames(1);
                Engine.SetMouseButton(0, true); Frames(1);
                Engine.SetMouseButton(0, false); Frames(1);
                break;
            case "show": Show(); break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
    }

    static string Pos(GameObject go) => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", go.transform.position.x, go.transform.position.y);

    static void Show()
    {
        // Every later list reads from live, so objects that are inactive in the hierarchy never
        // print.
        var live = Engine.SceneObjects.Where(Engine.ActiveInHierarchy).ToList();
        var gui = Scene.Gui;
        // The names must match public GameObject fields of GUIManager; the "go &&" test uses
        // Unity's object truth test, which is false for null or destroyed objects.
        var menus = new[] { "splash", "mainMenu", "optionsMenu", "gameGUI", "upgradeMenu", "pauseMenu" }
            .Where(f => { var go = (GameObject)typeof(GUIManager).GetField(f).GetValue(gui); return go && Engine.ActiveInHierarchy(go); });
        Console.WriteLine("menus: " + string.Join(" ", menus));
        // Any GameObject field of GUIManager counts when it is live, tagged Button and its first
        // child is active; a button without children is never listed.
        var highlighted = typeof(GUIManager).GetFields().Where(f => f.FieldType == typeof(GameObject))
            .Select(f => (GameObject)f.GetValue(gui))
            .Where(go => go && Engine.ActiveInHierarchy(go) && go.tag == "Button" && HasActiveHighlight(go))
            .Select(go => go.name);
        Console.WriteLine("highlighted: " + string.Join(" ", highlighted));
        foreach (var go in live.Where(g => g.tag == "Button"))
            Console.WriteLine("button " + go.name + " " + Pos(go) + Pulse(go, live));
        foreach (var go in live)
        {
            var t = go.GetComponent<TextMesh>();
            if (t != null && t.text.Length > 0) Console.WriteLine("text " + go.name + ": \"" + t.text.Replace("\n", "\\n") + "\" color " + t.color);
        }
        // Cities count the true flags among target01-06 and silos among target07-09; ready prints
        // one letter per loaded silo, "L-R" when the center is not ready; powerups are the true
        // public static bools named like powerup03Active, printed by the two digits at index 7 as
        // 03; enemy-speed is enemyMissileSpeed times 60, so 0.01 prints 0.600.
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "round: gameOn {0} score {1} cities {2} silos {3} ready {4}{5}{6} paused {7} timeScale {8} powerups [{9}] crosshair {10} time {11:0.00} enemy-speed {12:0.000}",
            Gameplay.gameOn, Gameplay.playerScore,
            new[] { Gameplay.target01, Gameplay.target02, Gameplay.target03, Gameplay.target04, Gameplay.target05, Gameplay.target06 }.Count(b => b),
            new[] { Gameplay.target07, Gameplay.target08, Gameplay.target09 }.Count(b => b),
            Gameplay.missileSiloLeftReady ? "L" : "-", Gameplay.missileSiloCenterReady ? "C" : "-", Gameplay.missileSiloRightReady ? "R" : "-",
            Gameplay.gamePause, Time.timeScale,
            string.Join(" ", typeof(Gameplay).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => Regex.IsMatch(f.Name, "^powerup0\\dActive$") && (bool)f.GetValue(null)).Select(f => f.Name.Substring(7, 2))), Pos(Scene.Crosshair), Gameplay.roundTime, Gameplay.enemyMissileSpeed * 60));
        // Only the first effects player's volume is printed.
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "audio: music {0} pitch {1:0.00} effects {2}",
            Scene.Audio.GameMusicPlayer.volume, Scene.Audio.GameMusicPlayer.pitch, Scene.Audio.EffectsPlayer[0].volume));
        // Since && binds tighter than ||, the filter keeps objects tagged Enemy... other than
        // explosions and plane targets, plus any object carrying Enemy_ScattererBomb, whose body
        // has no tag; the parent name is blank for a root.
        foreach (var go in live.Where(g => g.tag.StartsWith("Enemy") && g.tag != "EnemyMissileExplosion" && g.tag != "EnemyPlaneTarget" || g.GetComponent<Enemy_ScattererBomb>() != null))
            Console.WriteLine("enemy " + go.tag + " " + go.transform.parent?.name + " " + Pos(go));
        // Only indicators whose material alpha is above zero are printed.
        foreach (var go in live.Where(g => g.GetComponent<IndicatorFade>() != null && g.GetComponent<Renderer>().material.color.a > 0))
            Console.WriteLine("indicator " + Pos(go));
        // Each container prints its first active icon; when none is active the name part is blank.
        foreach (var c in live.Select(g => g.GetComponent<Player_PowerupContainer>()).Where(c => c != null))
        {
            var shown = new[] { c.powerup01, c.powerup02, c.powerup03, c.powerup04, c.powerup05, c.powerup06, c.powerup07, c.powerup08 }.FirstOrDefault(g => g.activeSelf);
            Console.WriteLine("powerup " + shown?.name + " " + Pos(c.gameObject));
        }
        foreach (var go in live.Where(g => g.tag == "PlayerMissileExplosion" || g.tag == "PlayerPowerup02Explosion"))
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "blast {0} {1} size {2:0.00}", go.tag, Pos(go), go.transform.localScale.x));
        // rebuildingObject is a private instance field read by reflection; "as" gives null if it
        // holds anything but a GameObject, and the next line prints it only while it is live.
        var rising = typeof(Gameplay).GetField("rebuildingObject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Scene.Gameplay) as GameObject;
        if (rising && Engine.ActiveInHierarchy(rising)) Console.WriteLine("rebuilding " + rising.name + " " + Pos(rising));
        // Playing particle systems print as parent/name, so one without a parent prints as
        // "/name".
        Console.WriteLine("particles: " + string.Join(" ", live.Where(g => g.GetComponent<ParticleSystem>()?.isPlaying == true).Select(g => g.transform.parent?.name + "/" + g.name)));
        // For index i, 0 for L, 1 for C and 2 for R, the first live meter with the matching flag
        // prints its localScale.y, and "-" stands for a silo whose meter is not live, giving for
        // example "1.00 - 0.40".
        var meters = new[] { "L", "C", "R" }.Select((s, i) => live.Select(g => g.GetComponent<Player_SiloReloadMeter>())
            .FirstOrDefault(m => m != null && new[] { m.missileSiloLeftReload, m.missileSiloCenterReload, m.missileSiloRightReload }[i]))
            .Select(m => m == null ? "-" : m.transform.localScale.y.ToString("0.00", CultureInfo.InvariantCulture));
        var gp = Scene.Gameplay;
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "view: camera {0} shaking {1} ground {2} grid {3} fade {4} score-scale {5:0.00} reload {6}",
            Pos(Scene.CameraRig), CameraShakeNew.shaking, Rgba(gp.progressionGround.color), Rgba(gp.progressionGrid.color), Rgba(gp.progressionFade.color),
            gp.inGameScore.transform.localScale.x, string.Join(" ", meters)));
        // Only enabled MonoBehaviours on live objects count, grouped by type name and sorted, for
        // example "Enemy_Missile 3".
        var counts = live.SelectMany(g => Engine.Components(g)).OfType<MonoBehaviour>().Where(b => b.enabled)
            .GroupBy(b => b.GetType().Name).OrderBy(g => g.Key).Select(g => g.Key + " " + g.Count());
        Console.WriteLine("scripts: " + string.Join(", ", counts));
        // Every public static field of SaveManager prints as name=value in the invariant culture.
        Console.WriteLine("save: " + string.Join(" ", typeof(SaveManager).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => f.Name + "=" + Convert.ToString(f.GetValue(null), CultureInfo.InvariantCulture))));
    }

    // a colour as 0-255 bytes, alpha too (the ground's alpha grows by one byte per 100 points)
    static string Rgba(Color c) => string.Format(CultureInfo.InvariantCulture, "({0},{1},{2},{3})", Math.Round(c.r * 255), Math.Round(c.g * 255), Math.Round(c.b * 255), Math.Round(c.a * 255));

    // an upgrade card's pulse (UpgradeMenuExpander scales the card under the selected item): a child's scale above 1
    static string Pulse(GameObject go, List<GameObject> live)
    {
        // DefaultIfEmpty(1) gives a button without live children a scale of 1, which prints
        // nothing; a child scaled to 1.2 prints " scale 1.20".
        var s = live.Where(c => c.transform.parent == go.transform).Select(c => c.transform.localScale.x).DefaultIfEmpty(1).Max();
        return s > 1 ? string.Format(CultureInfo.InvariantCulture, " scale {0:0.00}", s) : "";
    }

    static bool HasActiveHighlight(GameObject go)
    {
        // GetChild(0) throws for a button without children, and that case counts as not
        // highlighted.
        try { return go.transform.GetChild(0).gameObject.activeSelf; }
        catch (ArgumentOutOfRangeException) { return false; }
    }
}
