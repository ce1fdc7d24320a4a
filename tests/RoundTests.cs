/*
 * Plays whole rounds against the host and checks what it prints. Look holds the shared openings
 * (Mouse and Keys start a round, End ends one) and helpers that cut the output into `show` blocks
 * and timed event lines. Player keeps one host process open and, in Defend, reads each `show`
 * block as it arrives, aiming silos at enemies and powerup containers, so its choices depend only
 * on what the seeded host prints. Finish closes input and gathers everything printed into a
 * HostRun for the assertions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static Look;

// A player at the host: reads `show` and aims at what is on screen; its choices follow from what it reads, so a seed's run repeats.
sealed class Player
{
    /// <summary>
    /// Only stdin and stdout are redirected, and stdout is read synchronously by Defend and Finish.
    /// </summary>
    readonly Process p;
    /// <summary>
    /// Every line read so far, including those Defend takes, so Finish returns the whole output.
    /// </summary>
    readonly StringBuilder all = new StringBuilder();
    public string Taken = ""; // the powerups caught, by number
    /// <summary>
    /// The powerup digit shown by the container at the previous look, or empty when there was none.
    /// </summary>
    string box = "";
    /// <summary>
    /// The powerupsObtained count from the previous look's save line.
    /// </summary>
    int caught;

    public Player(int seed, string data = null)
    {
        var info = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "host.dll"), "--seed", seed.ToString(), "--data", data ?? HostRun.NewData() })
            { RedirectStandardInput = true, RedirectStandardOutput = true };
        p = Process.Start(info);
    }

    /// <summary>
    /// Semicolons become newlines, and WriteLine ends the last command; returning this lets calls
    /// chain.
    /// </summary>
    public Player Type(string commands) { p.StandardInput.WriteLine(commands.Replace(";", "\n")); return this; }

    /// <summary>
    /// Closing stdin ends the command stream, so the host finishes and ReadToEnd returns; only Out
    /// is filled.
    /// </summary>
    public HostRun Finish()
    {
        p.StandardInput.Close();
        all.Append(p.StandardOutput.ReadToEnd());
        p.WaitForExit();
        return new HostRun { Out = all.ToString() };
    }

    /// <summary>
    /// The host prints decimals with a dot, so the invariant culture is used whatever the machine's
    /// locale.
    /// </summary>
    public static double D(string s) => double.Parse(s, CultureInfo.InvariantCulture);
    /// <summary>
    /// Returns the first group of the first match, or an empty string when nothing matches.
    /// </summary>
    public static string G(string s, string re) => Regex.Match(s, re).Groups[1].Value;
    static string N(double v) => v.ToString("0.00", CultureInfo.InvariantCulture);
    /// <summary>
    /// The x of each silo, keyed by the letters used in the `ready` field.
    /// </summary>
    static readonly Dictionary<char, double> Silo = new Dictionary<char, double> { ['L'] = -4.5, ['C'] = 0, ['R'] = 4.5 };

    // Every 0.2 s: fires from each ready silo at the lowest enemy not yet covered (planes first) where it will be, but for
    // those `spare` names; shoots a container showing a powerup in `take` not yet caught, keeps clear of others; `also` may type more.
    public Player Defend(double seconds, Func<string, bool> spare = null, string take = "", Func<string[], string> also = null)
    {
        // What the last look saw, plus the container as "box", used to work out speeds over the
        // 0.2 s between looks.
        var before = new List<(string n, double x, double y)>();
        // Points clicked in the last 2.5 s, so nothing is shot at twice while a missile is still
        // on its way.
        var shots = new List<(double t, double x, double y)>();
        // Each pass sends one `show` and one `wait 0.2`, so `seconds` counts game time.
        for (double played = 0; played < seconds; played += 0.2)
        {
            p.StandardInput.WriteLine("show");
            var look = new List<string>();
            // The save line closes each `show` block; a null line at end of stream also stops the
            // loop.
            for (string l = ""; !l.StartsWith("save:") && (l = p.StandardOutput.ReadLine()) != null;) { all.AppendLine(l); look.Add(l); }
            var round = look.First(l => l.StartsWith("round:"));
            double t = D(G(round, "time (\\S+)"));
            // Between rounds nothing is aimed and `before` is kept unchanged.
            if (round.Contains("gameOn False")) { Type("wait 0.2"); continue; }
            // Only silos able to fire remain: "LC-" gives L and C.
            var ready = G(round, "ready (\\S+)").Where(c => c != '-').ToList();
            var seen = look.Select(l => Regex.Match(l, "^enemy \\S+ (\\S+) \\((\\S+), (\\S+)\\)")).Where(m => m.Success)
                .Select(m => (m.Groups[1].Value, D(m.Groups[2].Value), D(m.Groups[3].Value))).ToList();
            int now = int.Parse(G(look.Last(), "powerupsObtained=(\\d+)"));
            // A rise in the count means the container seen at the last look was caught: with box
            // "3" and the count going from 1 to 2, Taken gains "3".
            if (now > caught) Taken += box;
            caught = now;
            var c = look.Select(l => Regex.Match(l, "^powerup Powerup0(\\d) \\((\\S+), (\\S+)\\)")).FirstOrDefault(m => m.Success);
            box = c?.Groups[1].Value ?? "";
            // Shots older than 2.5 s no longer block aiming near their point.
            shots.RemoveAll(s => t - s.t > 2.5);
            (double x, double y, bool want)? pu = null;
            // The ready silo nearest x; callers make sure at least one is ready, since First
            // throws on an empty list.
            char Near(double x) => ready.OrderBy(k => Math.Abs(Silo[k] - x)).First();
            // The silo leaves `ready` so one look never fires it twice.
            void Fire(double x, double y, char silo) { Type("click " + N(x) + " " + N(y)); shots.Add((t, x, y)); ready.Remove(silo); }
            if (c != null)
            {
                double bx = D(c.Groups[2].Value), by = D(c.Groups[3].Value);
                var last = before.FirstOrDefault(b => b.n == "box");
                // The container is led by 1.2 s of its speed since the last look: from x 1.0 to
                // 1.2 gives 1.0 a second, so the aim is 2.4. With no earlier sighting the speed is
                // 0. It is wanted only if listed in `take`, not caught yet and within |x| < 5.3.
                pu = (bx + (last.n == null ? 0 : (bx - last.x) / 0.2) * 1.2, by, take.Contains(box) && !Taken.Contains(box) && Math.Abs(bx) < 5.3);
                if (pu.Value.want && ready.Count > 0 && !shots.Any(s => Math.Abs(s.x - pu.Value.x) < 1)) Fire(pu.Value.x, pu.Value.y, Near(pu.Value.x));
            }
            // Planes sort first with a key of -9, below any y that passes the check below; the
            // rest go lowest first.
            foreach (var (name, x, y) in seen.OrderBy(e => e.Item1.StartsWith("EnemyPlane") || e.Item1.StartsWith("EnemySmartPlane") ? -9 : e.Item3))
            {
                if (ready.Count == 0) break;
                // Enemies outside this window are not aimed at.
                if (y > 3.3 || y < -2.6 || Math.Abs(x) > 6) continue;
                // With no earlier sighting an enemy is taken to fall straight down at 0.72 a
                // second.
                double vx = 0, vy = -0.72;
                // Names repeat, so the earlier position is the nearest one with the same name less
                // than 0.6 away.
                var prev = before.Where(b => b.n == name && Math.Abs(b.x - x) + Math.Abs(b.y - y) < 0.6).OrderBy(b => Math.Abs(b.x - x) + Math.Abs(b.y - y)).ToList();
                if (prev.Count > 0) { vx = (x - prev[0].x) / 0.2; vy = (y - prev[0].y) / 0.2; }
                if (spare != null && spare(name) || shots.Any(s => Math.Abs(s.x - x) < 0.45 && Math.Abs(s.y - y) < 0.45)) continue;
                var silo = Near(x);
                // Flight time is the distance from the silo (at y -2.8) divided by 4.5, plus 0.35,
                // refined three times. For an enemy at (0, 1.7) falling at 0.72 from the centre
                // silo, lead goes 0.6, 1.25, 1.15, 1.17, and the aim becomes about (0, 0.86).
                double lead = 0.6, px = x, py = y;
                for (int i = 0; i < 3; i++)
                {
                    px = x + vx * lead; py = y + vy * lead;
                    lead = Math.Sqrt((px - Silo[silo]) * (px - Silo[silo]) + (py + 2.8) * (py + 2.8)) / 4.5 + 0.35;
                }
                // The aim is never lower than -2.4.
                px = x + vx * lead; py = Math.Max(y + vy * lead, -2.4);
                // Skips aims above 3.3, and aims within 1.2 of a container that is not wanted, so
                // that container is not hit.
                if (py > 3.3 || pu is { want: false } && Math.Abs(pu.Value.x - px) < 1.2 && Math.Abs(pu.Value.y - py) < 1.2) continue;
                Fire(px, py, silo);
            }
            // The caller's hook sees this look's lines and may return commands, typed before the
            // wait.
            var more = also?.Invoke(look.ToArray());
            if (more != null) Type(more);
            // Only enemies and the container seen now serve for the next look's speeds.
            before = seen;
            if (c != null) before.Add(("box", D(c.Groups[2].Value), D(c.Groups[3].Value)));
            Type("wait 0.2");
        }
        return this;
    }
}

static class Look
{
    /// <summary>
    /// Mouse clicks Play at (0, 0.6) after the menu's eight seconds, and Keys presses return. End
    /// presses p and B, then waits 3.5 s for the round to end and the post-round menu to show.
    /// </summary>
    public const string Mouse = "wait 8;click 0 0.6;wait 1.5", Keys = "wait 8;key return;wait 1.5", End = "key p;button B;wait 3.5;";
    public static string[] All(HostRun r, string prefix) => r.Out.Split('\n').Where(l => l.StartsWith(prefix)).Select(l => l.TrimEnd()).ToArray();
    /// <summary>
    /// Each `show` begins with its `menus:` line; the text before the first one is dropped.
    /// </summary>
    public static string[] Blocks(HostRun r) => r.Out.Split("menus:").Skip(1).ToArray(); // the `show`s
    /// <summary>
    /// Event lines start with "[" and a time, and are matched by their ending.
    /// </summary>
    public static int Heard(HostRun r, string e) => All(r, "[").Count(l => l.EndsWith(e));
    public static string G(string s, string re) => Player.G(s, re);
}

public class RoundTests
{
    [Fact]
    public void PlayStartsARoundTheFirstThreeWithTheTutorialAndHintsForTheInputUsed()
    {
        // The tutorial missile is hit at (0, 1.5) in round one. End and return start round two;
        // Start, B and return start round three; Start, B and return start a fourth round, read
        // six seconds in.
        var run = HostRun.Play(HostRun.NewData(), Mouse + ";show;wait 5;click 0 1.5;wait 0.8;show;wait 2;show;" + End + "key return;wait 2;show;" +
            "button Start;button B;wait 3.5;key return;wait 2;button Start;button B;wait 3.5;key return;wait 6;show");
        var b = Blocks(run);
        Assert.Matches("(?s)sound roundStart.*sound musicGame", run.Out);
        Assert.Matches("(?s)^ gameGUI.*text MouseHint.*cities 6 silos 3 ready LCR.*indicator \\(0.00, 3.40\\).*TargetScript 9", b[0]);
        Assert.DoesNotContain("GamepadHint", b[0]);
        Assert.Contains("enemy EnemyMissile EnemyMissileTutorial(Clone) (0.00, 2", b[1]);
        Assert.Contains("score 25", b[2]); // hit: the hints fade and go
        Assert.DoesNotContain("MouseHint", b[2]);
        Assert.Contains("text GamepadHint", b[3]); // the controller was used
        Assert.Matches("gameOn True", b[4]);
        Assert.DoesNotContain("Tutorial", b[4]); // the fourth round has none
        Assert.Equal(4, Heard(run, "sound roundStart"));
    }

    [Fact]
    public void ClicksFireFromTheNearestReadySiloAndTheBlastDestroysAnEnemyForPoints()
    {
        var run = HostRun.Play(HostRun.NewData(), Mouse + ";wait 5;click 0 1.5;wait 5;click 3 2.2;wait 0.5;show;wait 0.8;show;wait 1.2;show;" +
            "click -4 1;click -3 1;click 3 1;click 4 1;show;wait 1.6;click 1 -3.3;wait 0.5;show");
        var b = Blocks(run);
        // Only the right silo fired at (3, 2.2), so its reload has just begun while the other two
        // are full.
        Assert.Matches("(?s)ready LC- .* reload 1.00 1.00 0.[0-4]", b[0]); // the right silo fired and reloads
        Assert.Contains("blast PlayerMissileExplosion (3.00, 2.20)", b[1]);
        Assert.Matches("(?s)text ScoreText: \"50\".*text Score: \"25\".*score 50 .* ready LCR .*reload 1.00 1.00 1.00.* missilesDestroyed=1 ", b[2]);
        // Four clicks with three silos ready: the fourth finds none and plays cantShoot.
        Assert.Contains("ready ---", b[3]); // four clicks: three silos fire, the fourth can't
        Assert.Equal(1, Heard(run, "sound cantShoot"));
        Assert.Equal(5, Heard(run, "sound playerShoot")); // the tutorial missile's, one, three, none below -3.15:
        Assert.Contains("ready LCR", b[4]);
    }

    [Fact]
    public void TheStickMovesTheCrosshairAFiresAtItAndXYBFireFromTheirSilos()
    {
        const string H = "axis \"Joystick Horizontal\" ", V = "axis \"Joystick Vertical\" ";
        var run = HostRun.Play(HostRun.NewData(), Keys + ";show;" + H + "1;wait 0.5;" + H + "0;" + V + "-1;wait 0.3;" + V + "0;show;" + H + "1;wait 2;" + H + "0;show;" +
            "button A;show;wait 1.6;hold \"X Button\";wait 0.3;release \"X Button\";show;hold \"Y Button\";wait 0.3;release \"Y Button\";show;" +
            "wait 1.6;hold \"B Button\";wait 0.3;release \"B Button\";show");
        // Keeps each round line's ready field and crosshair, joined, so the whole sequence can be
        // compared at once.
        var r = All(run, "round:").Select(l => G(l, "(ready .*)paused") + G(l, "(crosshair \\S+ \\S+)")).ToArray();
        Assert.Equal(new[] { "ready LCR crosshair (0.00, 0.00)", "ready LCR crosshair (3.10, 1.90)", "ready LCR crosshair (6.04, 1.90)", // to the edge
            "ready LC- crosshair (6.04, 1.90)", "ready -CR crosshair (6.04, 1.90)", "ready --R crosshair (6.04, 1.90)", "ready LC- crosshair (6.04, 1.90)" }, r);
        Assert.Equal(4, Heard(run, "sound playerShoot")); // A: the nearest silo; X, Y, B: left, centre, right
        // After A the crosshair follows the mouse again: the click at (-1, 1) places it there.
        var mouse = HostRun.Play(HostRun.NewData(), Keys + ";click 1 1;button A;click -1 1;wait 0.1;show"); // the mouse moved along x alone after A
        Assert.Contains("crosshair (-1.00, 1.00)", mouse.Last("round:"));
    }
    [Fact]
    public void PKeyEscapeStartAndThePauseButtonStopTimeResumeBringsItBackEndRoundEndsTheRound()
    {
        var run = HostRun.Play(HostRun.NewData(), Keys + ";wait 1;key p;show;wait 1;show;key return;wait 3;show;key escape;wait 0.5;show;" +
            "click 0 0;wait 3;button Start;wait 0.5;show;button Start;wait 3;show;click 5.08 3.2;wait 0.5;show;key down;wait 0.3;key return;wait 4;show");
        var b = Blocks(run);
        // Blocks 0, 1, 3, 4 and 6 are taken while paused, by p, Escape, Start and the pause
        // button; 2 and 5 after resuming.
        foreach (var i in new[] { 0, 1, 3, 4, 6 })
            Assert.Matches("(?s)^ gameGUI pauseMenu\nhighlighted: PauseMenuResume.*paused True timeScale 0", b[i]);
        foreach (var i in new[] { 2, 5 })
            Assert.Matches("^ gameGUI\n(?s).*gameOn True score 0 cities 6 silos 3 ready LCR paused False timeScale 1", b[i]);
        Assert.Equal(G(b[0], " time (\\S+)"), G(b[1], " time (\\S+)")); // no game time passes while paused
        // After return resumes play, game time moves on by more than the 1 s between the readings.
        Assert.True(Player.D(G(b[2], " time (\\S+)")) > Player.D(G(b[1], " time (\\S+)")) + 1);
        Assert.Equal(4, Heard(run, "sound menuSelected")); // Play, Resume by key, by click, End Round
        Assert.Matches("(?s)sound fail.*steam leaderboard Highscores 0", run.Out);
        Assert.Matches("(?s)^ gameGUI\nhighlighted: MainPlayButton.*gameOn False", b[7]);
    }

    [Fact]
    public void PostRoundMenuMovesOpensTheLeaderboardPlaysAgainAndGoesBack()
    {
        // The locale variables make the host show German text.
        var run = HostRun.Play(HostRun.NewData(), Keys + ";wait 1;" + End + "show;key up;wait 0.3;show;key up;wait 0.3;show;key return;wait 0.5;click 0 -0.4;wait 0.5;" +
            "key down;wait 0.3;key down;wait 0.3;show;key return;wait 2;show;" + End + "key down;wait 0.3;show;key return;wait 2;show",
            env: new Dictionary<string, string> { ["LANG"] = "de_DE.UTF-8", ["LC_ALL"] = "de_DE.UTF-8" });
        Assert.Matches("text RoundScoreLabel: \"DIESE RUNDE:\".*\ntext RoundScore: \"0\"", run.Out); // German, above the round's score
        // Substring(12) drops "highlighted:"; the empty entry is the leaderboard step, where
        // nothing is highlighted.
        Assert.Equal(new[] { "MainPlayButton", "Upgrade", "LeaderBoards", "MainPlayButton", "", "Back", "MainPlayButton" }, All(run, "highlighted:").Select(l => l.Substring(12).Trim()));
        Assert.Equal(2, Heard(run, "steam overlay Leaderboards")); // by the keys, by a click
        Assert.Equal(2, Heard(run, "sound roundStart")); // Play
        Assert.Contains("gameOn True", All(run, "round:")[4]);
        Assert.Equal("menus: mainMenu", All(run, "menus:").Last()); // Back
    }

    [Fact]
    public void WhenTheSixthCityFallsTheRoundEndsItsScoreIsSavedAchievedAndTheBestUploaded()
    {
        var data = HostRun.NewData();
        // Seed 8 is defended for 30 s, then left alone for 25 s so the cities fall; B then leaves
        // the end screen.
        var run = new Player(8, data).Type(Mouse).Defend(30).Type("wait 25;show;button B;wait 1.5;show").Finish();
        var e = All(run, "[");
        int fail = Array.FindIndex(e, l => l.EndsWith("sound fail"));
        Assert.Equal(6, e.Take(fail).Count(l => l.EndsWith("sound loseCity")));
        // The fail sound comes within 0.05 s of the sixth loseCity, so that loss ends the round.
        Assert.InRange(Player.D(G(e[fail], "\\[(.*)\\]")) - Player.D(G(e.Take(fail).Last(l => l.EndsWith("loseCity")), "\\[(.*)\\]")), 0, 0.05); // the sixth ends it
        Assert.Equal(1, Heard(run, "steam achievement MC_ach500"));
        Assert.Equal(1, Heard(run, "steam leaderboard Highscores 500"));
        Assert.Contains(e.Skip(fail), l => l.EndsWith("save atarimc.sav"));
        var b = Blocks(run);
        // The second-last block is the post-round menu after the end transition; the last follows
        // B.
        Assert.Matches("(?s)^ gameGUI\nhighlighted: MainPlayButton.*text RoundScore: \"500\"", b[b.Length - 2]); // after the end transition
        Assert.Matches(" totalPoints=500 actualTotalPoints=500 bestScore=500 .* citiesLost=6 .* totalPointsEarned=500 ", All(run, "save:").Last());
        Assert.Contains("dat07=500", File.ReadAllLines(Path.Combine(data, "atarimc.sav")));
        Assert.Matches("(?s)^ mainMenu.*text TopScore: \"500\"", b.Last());
        data = HostRun.NewData(); // a round ended by End Round and the game quit at its end screen: the next start keeps its points
        HostRun.Play(data, Mouse + ";wait 5;click 0 1.5;wait 5;click 3 2.2;wait 2.5;" + End + "quit");
        var again = HostRun.Play(data, "wait 8;show");
        Assert.Contains(" totalPoints=50 actualTotalPoints=50 bestScore=50 ", again.Last("save:"));
        Assert.StartsWith("text TopScore: \"50\"", again.Last("text TopScore")); // the main menu shows the saved best
    }

    [Fact]
    public void TheGroundAndGridTakeOnColourWithTheScoreAndTheScoreTextPulses()
    {
        var run = new Player(1).Type(Mouse).Defend(25).Finish();
        // Round and view lines are printed once per `show`, so the same index pairs a score with
        // its view.
        var scores = All(run, "round:").Select(l => int.Parse(G(l, "score (\\d+)"))).ToArray();
        var views = All(run, "view:");
        Assert.True(scores.Last() >= 300);
        for (int i = 0; i < views.Length; i++) // a byte of red per 100 points
            Assert.Contains($"ground (166,54,56,{scores[i] / 100}) grid (166,54,56,{scores[i] / 100})", views[i]);
        Assert.Contains("score-scale 1.00", views[0]);
        Assert.Contains(views, v => Regex.IsMatch(v, "score-scale 1\\.[1-5]"));
        Assert.Contains(All(run, "text ScoreTextFlash"), l => Regex.IsMatch(l, ",0\\.[1-6]\\d*\\)$"));
    }

    [Fact]
    public void ALostSiloRisesAgainWithItsParticlesAndTheRebuiltSoundAndFiresAgain()
    {
        // the tutorial missile, let through, falls on the centre silo
        var run = new Player(2).Type(Mouse).Defend(52, spare: name => name.StartsWith("EnemyMissileTutorial")).Finish();
        Assert.Equal(1, Heard(run, "sound loseSilo"));
        Assert.Equal(1, Heard(run, "sound rebuilt"));
        var after = run.Out.Substring(run.Out.IndexOf("sound loseSilo"));
        Assert.Contains("cities 6 silos 2", after);
        // Each capture is the rebuilding silo's y on a line directly followed by its particles
        // line.
        var rising = Regex.Matches(after, "rebuilding DummySilo8\\(Clone\\) \\(0.00, (\\S+)\\)\nparticles: Gameplay/Rebuilding08").Select(m => Player.D(m.Groups[1].Value)).ToArray();
        Assert.Equal(-0.4, rising.First(), 2);
        Assert.True(rising.Last() > -0.05);
        var rebuilt = after.Substring(after.IndexOf("sound rebuilt"));
        Assert.DoesNotContain("Rebuilding08", rebuilt);
        Assert.Matches("(?s)silos 3 ready .C. .*silos 3 ready .-. ", rebuilt); // ready, then fired
        Assert.Contains(" silosLost=1 ", All(run, "save:").Last());
    }
}

// The long rounds, each in its own class so that xunit runs them beside the others.
public class EnemyTests
{
    [Fact]
    public void EnemiesComeInAllTheirKindsScoreChainAndDestroyWhatTheyReach()
    {
        // smart bombs come 80 s into a first round, the scatterer 125 s: a long round, played well
        var run = new Player(2).Type(Mouse).Defend(130).Finish();
        // Each round line's enemy speed, one per look.
        var speeds = All(run, "round:").Select(l => Player.D(G(l, "enemy-speed (\\S+)"))).ToArray();
        Assert.True(speeds.Max() > speeds[0] + 0.1); // the waves speed up
        foreach (var kind in new[] { "EnemyMissile(", "EnemyMissileLarge", "EnemyMissileSmall", "EnemyMissileExtra", "EnemyPlane(", "PlaneBomb", "EnemySmartPlane", "ScattererBomb", "EnemySmartBomb" })
            Assert.Contains(All(run, "enemy "), l => l.Contains(kind));
        Assert.Contains(All(run, "indicator "), l => l.EndsWith(", 3.40)")); // above the screen
        foreach (var key in new[] { "missilesLargeDestroyed", "missilesSmallDestroyed", "planesDestroyed", "smartBombsDestroyed", "outsmarted", "citiesLost", "silosLost" })
            Assert.NotEqual("0", G(All(run, "save:").Last(), " " + key + "=(\\d+)"));
        foreach (var points in new[] { 25, 50, 75, 100, 125, 250 }) // 75: a chain's third link
            Assert.Contains($"text Score: \"{points}\"", run.Out);
        foreach (var e in new[] { "sound planeDropBombSplit", "sound smartBomb", "sound loseCity", "sound loseSilo", "steam achievement MC_achOutsmarted" })
            Assert.Contains(e, run.Out);
        // The negative lookahead needs a camera away from (0.00, 0.00) while it shakes.
        Assert.Matches("view: camera \\((?!0.00, 0.00)[^)]*\\) shaking True", run.Out);
    }

    [Fact]
    public void ASmartBombDodgesABlastAboveItDownwards()
    {
        // the first smart bomb is spared and a blast set off a little above where it will be: it must not slow down towards it
        bool fired = false;
        var fall = new List<(double t, double y)>();
        // Once the blast is fired every enemy is spared, so nothing else disturbs the smart bomb's
        // fall.
        new Player(1).Type(Mouse).Defend(86, spare: name => name.StartsWith("EnemySmartBomb") || fired, also: look =>
        {
            var b = look.Select(l => Regex.Match(l, "^enemy \\S+ EnemySmartBomb\\S* \\((\\S+), (\\S+)\\)")).FirstOrDefault(m => m.Success);
            var round = look.First(l => l.StartsWith("round:"));
            // Stops after 13 samples, or while no smart bomb is on screen.
            if (b == null || fall.Count > 12) return null;
            double x = Player.D(b.Groups[1].Value), y = Player.D(b.Groups[2].Value), at = y;
            if (fired) fall.Add((Player.D(G(round, " time (\\S+)")), y));
            // Waits until the bomb is below 2.6, then fires just once.
            if (fired || y > 2.6) return null;
            fired = true;
            for (int i = 0; i < 3; i++) at = y - 1.5 * Player.D(G(round, "enemy-speed (\\S+)")) * (Math.Sqrt(x * x + (at + 2.8) * (at + 2.8)) / 4.5 + 0.1);
            // The blast is set 0.9 above where the bomb is expected to be.
            return string.Format(CultureInfo.InvariantCulture, "click {0:0.00} {1:0.00}", x, at + 0.9);
        }).Finish();
        Assert.Equal(13, fall.Count);
        // Each step between two samples must fall faster than 0.9 a second.
        Assert.All(fall.Zip(fall.Skip(1), (p, q) => (q.y - p.y) / (q.t - p.t)), v => Assert.True(v < -0.9, v + " a second"));
    }

}

public class PowerupTests
{
    [Fact]
    public void PowerupsAreCaughtAndEachDoesItsPartTheTimedOnesForSevenSeconds()
    {
        // 6, 7 and 8 come only past 1500 points: two long rounds side by side, each catching what it has not caught
        var runs = new[] { (24, 150), (17, 115) }.AsParallel().Select(r =>
        {
            bool held = false, ended = false; // rapid fire: the mouse held down a second; the round ended while the chain missile flies
            // The first look showing powerup 03 holds the mouse down for a second; the first look
            // with a chain missile in flight ends the round. The assignments inside the conditions
            // make each happen once.
            var player = new Player(r.Item1).Type(Mouse).Defend(r.Item2, take: "12345678",
                also: look => !held && look.Any(l => Regex.IsMatch(l, "^round:.*powerups \\[03")) && (held = true) ? "hold \"mouse 0\";wait 1;release \"mouse 0\"" :
                    !ended && look.Any(l => l.StartsWith("scripts:") && l.Contains("Player_MissileChain")) && (ended = true) ? End : null);
            return (player.Taken, run: player.Finish());
        }).ToArray();
        // Together the two runs must have caught every powerup from 1 to 8.
        Assert.Equal("12345678", string.Concat(string.Concat(runs.Select(r => r.Taken)).Distinct().OrderBy(c => c)));
        foreach (var (taken, run) in runs)
        {
            Assert.Equal(taken.Length, Heard(run, "sound powerup"));
            Assert.Contains($" powerupsObtained={taken.Length} ", All(run, "save:").Last());
            Assert.DoesNotContain("Player_MissileChain", All(run, "scripts:").Last()); // gone with the round
            var shots = All(run, "[").Where(l => l.EndsWith("playerShoot")).Select(l => Player.D(G(l, "\\[(.*)\\]"))).ToArray();
            // Six or more shots within one second happen only in a run that caught 3.
            Assert.Equal(taken.Contains('3'), shots.Any(t => shots.Count(u => u >= t && u < t + 1) >= 6)); // else 3 a second at most
            var on = All(run, "round:").Select(l => (t: Player.D(G(l, " time (\\S+)")), p: G(l, "powerups \\[(\\d*)"))).ToArray();
            // Powerups 3 to 7 are timed: each shows for 6.5 to 7.1 s and then leaves the list
            // empty.
            foreach (var k in taken.Where(k => k >= '3' && k <= '7').Distinct())
            {
                var t = on.Where(r => r.p == "0" + k).Select(r => r.t).ToArray();
                Assert.InRange(t.Last() - t.First(), 6.5, 7.1);
                Assert.Contains(on, r => r.t > t.Last() && r.p == "");
            }
        }
        var all = string.Join("\n", runs.Select(r => r.run.Out));
        var icons = Regex.Matches(all, "powerup (Powerup0\\d)").Select(m => m.Groups[1].Value).ToArray();
        Assert.Contains(icons.Zip(icons.Skip(1)), p => p.First != p.Second); // the container changes as it crosses
        Assert.Contains("Player_Powerup01 6, Player_Powerup01Master 1", all); // shields over the six cities
        Assert.Matches("(?s)sound playerBomb.*blast PlayerPowerup02Explosion \\S+ \\S+ size ([4-9]|1\\d)", all); // the sonic wave
        Assert.Matches("powerups \\[04\\][^\n]*\n(.*\n)*?blast PlayerMissileExplosion \\S+ \\S+ size 2", all); // bigger blasts
        Assert.Matches("powerups \\[05\\].*\naudio: music \\S+ pitch 1.0[5-9]", all); // faster, the music higher
        Assert.Matches("powerups \\[06\\][^\n]*\n(.*\n)*?scripts: .*Player_MissileHoming", all); // homing
        Assert.Matches("powerups \\[07\\].* enemy-speed 0.1.*\naudio: music \\S+ pitch 0.[6-8]", all); // slow motion, the music lower
        Assert.Contains("Player_MissileChain 1", all); // the chain missile
        // Seed 7 for 20 s stays below 1500 points, so 6 to 8 never appear.
        var early = new Player(7).Type(Mouse).Defend(20).Finish(); // below 1500 points the container swaps among 1-5 alone
        Assert.DoesNotMatch("\npowerup Powerup0[6-8]", early.Out);
    }

    [Fact]
    public void RapidFireFromTheControllerStillFiresXAfterA()
    {
        // Stage 1 starts once rapid fire shows; from then on enemies are spared, so Defend's
        // clicks stop.
        int stage = 0, shots = 0; // once rapid fire is on: stop clicking, then hold A, then X
        new Player(12).Type(Mouse).Defend(75, spare: _ => stage > 0, take: "3", also: look =>
        {
            if (stage == 0 && look.Any(l => Regex.IsMatch(l, "^round:.*powerups \\[03"))) stage = 1;
            else if (stage == 1) { stage = 2; return "hold \"A Button\";wait 0.2;release \"A Button\";hold \"X Button\";wait 1;release \"X Button\""; }
            else if (stage == 2) { stage = 3; shots = look.Count(l => l.EndsWith("sound playerShoot")); }
            return null;
        }).Finish();
        Assert.True(shots > 3, shots + " shots"); // A fires at most 3 in its 0.2 s
    }
}
