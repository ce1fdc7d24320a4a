using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// A player at the host: types one command at a time and reads what `show` prints, so it can aim at the enemies on
// screen as a user does. The host repeats exactly for the same seed and commands, and this player's choices follow
// only from what it reads, so a run repeats too.
sealed class Player
{
    readonly Process p;
    readonly StringBuilder all = new StringBuilder(), err = new StringBuilder();
    public readonly List<string> Typed = new List<string>();
    public string Taken = ""; // the powerups obtained, by icon number, as this player saw them
    string box = "";
    int obtained;

    public Player(int seed, string data = null)
    {
        var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "host.dll"));
        foreach (var a in new[] { "--seed", seed.ToString(), "--data", data ?? HostRun.NewData() }) info.ArgumentList.Add(a);
        p = Process.Start(info);
        p.ErrorDataReceived += (_, e) => { if (e.Data != null) lock (err) err.AppendLine(e.Data); };
        p.BeginErrorReadLine();
    }

    public Player Type(string commands)
    {
        foreach (var c in commands.Split(';')) { Typed.Add(c); p.StandardInput.WriteLine(c); }
        return this;
    }

    public string[] Show()
    {
        p.StandardInput.WriteLine("show");
        var lines = new List<string>();
        for (string l; (l = p.StandardOutput.ReadLine()) != null;)
        {
            all.AppendLine(l);
            lines.Add(l);
            if (l.StartsWith("save:")) break;
        }
        return lines.ToArray();
    }

    public HostRun Finish()
    {
        p.StandardInput.Close();
        all.Append(p.StandardOutput.ReadToEnd());
        p.WaitForExit();
        return new HostRun { Out = all.ToString(), Err = err.ToString(), Exit = p.ExitCode };
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    static string N(double v) => v.ToString("0.00", CultureInfo.InvariantCulture);
    static readonly Dictionary<char, double> Silo = new Dictionary<char, double> { ['L'] = -4.5, ['C'] = 0, ['R'] = 4.5 };

    // Plays for the given seconds: every 0.2 s looks, and fires from each ready silo at the lowest enemy not yet covered,
    // where it will be when the missile arrives. `spare` names enemies (by name, x, y, vx, vy) to let through; a powerup
    // container showing one of `take` (icon numbers) not yet taken is shot, any other is kept clear of; `also` may add
    // commands after each look.
    public Player Defend(double seconds, Func<string, double, double, double, double, bool> spare = null, string take = "", Func<string[], string> also = null)
    {
        var before = new List<(string, double, double)>();
        var shots = new List<(double t, double x, double y)>();
        for (double played = 0; played < seconds; played += 0.2)
        {
            var look = Show();
            var round = look.First(l => l.StartsWith("round:"));
            double t = F(Regex.Match(round, "time (\\S+)").Groups[1].Value);
            if (round.Contains("gameOn False")) { Type("wait 0.2"); continue; }
            var ready = Regex.Match(round, "ready (\\S+)").Groups[1].Value.Where(c => c != '-').ToList();
            var seen = look.Select(l => Regex.Match(l, "^enemy \\S+ (\\S+) \\((\\S+), (\\S+)\\)")).Where(m => m.Success)
                .Select(m => (m.Groups[1].Value, (double)F(m.Groups[2].Value), (double)F(m.Groups[3].Value))).ToList();
            int now = int.Parse(Regex.Match(look.Last(), "powerupsObtained=(\\d+)").Groups[1].Value);
            if (now > obtained) Taken += box;
            obtained = now;
            var container = look.Select(l => Regex.Match(l, "^powerup Powerup0(\\d) \\((\\S+), (\\S+)\\)")).FirstOrDefault(m => m.Success);
            box = container?.Groups[1].Value ?? "";
            shots.RemoveAll(s => t - s.t > 2.5);
            (double x, double y, bool want)? pu = null;
            if (container != null)
            {
                double bx = F(container.Groups[2].Value), by = F(container.Groups[3].Value);
                var last = before.FirstOrDefault(b => b.Item1 == "box");
                double vx = last.Item1 == null ? 0 : (bx - last.Item2) / 0.2;
                pu = (bx + vx * 1.2, by, take.Contains(box) && !Taken.Contains(box) && Math.Abs(bx) < 5.3);
                if (pu.Value.want && ready.Count > 0 && !shots.Any(s => Math.Abs(s.x - pu.Value.x) < 1))
                {
                    Type("click " + N(pu.Value.x) + " " + N(pu.Value.y));
                    shots.Add((t, pu.Value.x, pu.Value.y));
                    ready.Remove(ready.OrderBy(k => Math.Abs(Silo[k] - pu.Value.x)).First());
                }
            }
            foreach (var (name, x, y) in seen.OrderBy(e => e.Item1.StartsWith("EnemyPlane") || e.Item1.StartsWith("EnemySmartPlane") ? -9 : e.Item3))
            {
                if (ready.Count == 0) break;
                if (y > 3.3 || y < -2.6 || Math.Abs(x) > 6) continue;
                double vx = 0, vy = -0.72;
                var prev = before.Where(b => b.Item1 == name && Math.Abs(b.Item2 - x) + Math.Abs(b.Item3 - y) < 0.6)
                    .OrderBy(b => Math.Abs(b.Item2 - x) + Math.Abs(b.Item3 - y)).ToList();
                if (prev.Count > 0) { vx = (x - prev[0].Item2) / 0.2; vy = (y - prev[0].Item3) / 0.2; }
                if (spare != null && spare(name, x, y, vx, vy)) continue;
                if (shots.Any(s => Math.Abs(s.x - x) < 0.45 && Math.Abs(s.y - y) < 0.45)) continue;
                var silo = ready.OrderBy(k => Math.Abs(Silo[k] - x)).First();
                double lead = 0.6, px = x, py = y;
                for (int i = 0; i < 3; i++)
                {
                    px = x + vx * lead; py = y + vy * lead;
                    lead = Math.Sqrt((px - Silo[silo]) * (px - Silo[silo]) + (py + 2.8) * (py + 2.8)) / 4.5 + 0.35;
                }
                px = x + vx * lead; py = Math.Max(y + vy * lead, -2.4);
                if (py > 3.3 || pu is { want: false } && Math.Abs(pu.Value.x - px) < 1.2 && Math.Abs(pu.Value.y - py) < 1.2) continue;
                Type("click " + N(px) + " " + N(py));
                shots.Add((t, px, py));
                ready.Remove(silo);
            }
            var more = also?.Invoke(look);
            if (more != null) Type(more);
            before = seen;
            if (container != null) before.Add(("box", F(container.Groups[2].Value), F(container.Groups[3].Value)));
            Type("wait 0.2");
        }
        return this;
    }
}

public class RoundTests
{
    const string Mouse = "wait 8;click 0 0.6;wait 1.5", Keys = "wait 8;key return;wait 1.5";
    static string[] All(HostRun r, string prefix) => r.Out.Split('\n').Where(l => l.StartsWith(prefix)).Select(l => l.TrimEnd()).ToArray();

    [Fact]
    public void PlayStartsARoundAndTheFirstThreeHaveTheTutorialWithHintsForTheInputUsed()
    {
        var run = HostRun.Play(HostRun.NewData(), Mouse + ";show;wait 5;click 0 1.5;wait 0.8;show;wait 2;show;" +
            "key p;button B;wait 3.5;key return;wait 2;show;button Start;button B;wait 3.5;key return;wait 2;button Start;button B;wait 3.5;key return;wait 6;show");
        var blocks = run.Out.Split("menus:").Skip(1).ToArray();
        Assert.Matches("(?s)sound roundStart.*sound musicGame", run.Out);
        Assert.Contains("gameGUI", blocks[0]);
        Assert.Contains("cities 6 silos 3 ready LCR", blocks[0]);
        Assert.Contains("TargetScript 9", blocks[0]);
        Assert.Contains("indicator (0.00, 3.40)", blocks[0]); // the tutorial missile comes in at x = 0
        Assert.Contains("text MouseHint", blocks[0]);
        Assert.DoesNotContain("GamepadHint", blocks[0]);
        Assert.Matches("enemy EnemyMissile EnemyMissileTutorial\\(Clone\\) \\(0.00, 2", blocks[1]);
        Assert.Contains("score 25", blocks[2]); // hit: the hints fade and go
        Assert.DoesNotContain("MouseHint", blocks[2]);
        Assert.Contains("text GamepadHint", blocks[3]); // the second round, after the controller was used
        Assert.DoesNotContain("MouseHint", blocks[3]);
        Assert.DoesNotContain("Tutorial", blocks[4]); // the fourth round has none
        Assert.Contains("gameOn True", blocks[4]);
        Assert.Equal(4, All(run, "[").Count(l => l.EndsWith("sound roundStart")));
    }

    [Fact]
    public void ClicksFireFromTheNearestReadySiloAndTheBlastDestroysAnEnemyForPoints()
    {
        var run = HostRun.Play(HostRun.NewData(), Mouse + ";wait 5;click 0 1.5;wait 5;click 3 2.2;wait 0.5;show;wait 0.8;show;wait 1.2;show;" +
            "click -4 1;click -3 1;click 3 1;click 4 1;show;wait 1.6;click 1 -3.3;wait 0.5;show");
        var blocks = run.Out.Split("menus:").Skip(1).ToArray();
        var shots = All(run, "[").Where(l => l.Contains("sound playerShoot")).ToArray();
        Assert.Matches("ready LC- .* reload 1.00 1.00 0.[0-4]", blocks[0].Replace("\n", " ")); // the right silo fired and reloads
        Assert.Contains("blast PlayerMissileExplosion (3.00, 2.20)", blocks[1]);
        Assert.Contains("score 50", blocks[2]); // the tutorial missile and an enemy missile, 25 each
        Assert.Contains("text ScoreText: \"50\"", blocks[2]);
        Assert.Contains("text Score: \"25\"", blocks[2]);
        Assert.Contains(" missilesDestroyed=1 ", blocks[2]);
        Assert.Contains("ready LCR", blocks[2]);
        Assert.Contains("reload 1.00 1.00 1.00", blocks[2]);
        Assert.Contains("ready ---", blocks[3]); // four clicks: three silos fire, the fourth can't
        Assert.Equal(5, shots.Length);
        Assert.Single(All(run, "[").Where(l => l.EndsWith("sound cantShoot")));
        Assert.Contains("ready LCR", blocks[4]); // a click on the ground below -3.15 fires nothing
    }

    [Fact]
    public void TheStickMovesTheCrosshairAFiresAtItAndXYBFireFromTheirSilos()
    {
        const string H = "axis \"Joystick Horizontal\" ", V = "axis \"Joystick Vertical\" ";
        var run = HostRun.Play(HostRun.NewData(), Keys + ";show;" + H + "1;wait 0.5;" + H + "0;" + V + "-1;wait 0.3;" + V + "0;show;" + H + "1;wait 2;" + H + "0;show;" +
            "button A;show;wait 1.6;hold \"X Button\";wait 0.3;release \"X Button\";show;hold \"Y Button\";wait 0.3;release \"Y Button\";show;" +
            "wait 1.6;hold \"B Button\";wait 0.3;release \"B Button\";show");
        var rounds = All(run, "round:");
        Assert.Contains("crosshair (0.00, 0.00)", rounds[0]);
        Assert.Matches("crosshair \\(3.\\d\\d, 1.\\d\\d\\)", rounds[1]); // right and up
        Assert.Contains("crosshair (6.04, 1.90)", rounds[2]); // held on at the screen's edge
        Assert.Contains("ready LC-", rounds[3]); // A: the nearest silo, the right one
        Assert.Contains("ready -CR", rounds[4]); // X: the left one
        Assert.Contains("ready --R", rounds[5]); // Y: the centre one
        Assert.Contains("ready LC-", rounds[6]); // B: the right one
        Assert.Equal(4, All(run, "[").Count(l => l.EndsWith("sound playerShoot")));
    }

    [Fact]
    public void PKeyEscapeStartAndThePauseButtonStopTimeResumeBringsItBackEndRoundEndsTheRound()
    {
        var run = HostRun.Play(HostRun.NewData(), Keys + ";wait 1;key p;show;wait 1;show;key return;wait 3;show;key escape;wait 0.5;show;" +
            "click 0 0;wait 3;button Start;wait 0.5;show;button Start;wait 3;show;click 5.08 3.2;wait 0.5;show;key down;wait 0.3;key return;wait 4;show");
        var blocks = run.Out.Split("menus:").Skip(1).ToArray();
        string Time(int b) => Regex.Match(blocks[b], " time (\\S+)").Groups[1].Value;
        foreach (var b in new[] { 0, 1, 3, 4, 6 })
        {
            Assert.StartsWith(" gameGUI pauseMenu\nhighlighted: PauseMenuResume", blocks[b]);
            Assert.Contains("paused True timeScale 0", blocks[b]);
        }
        Assert.Equal(Time(0), Time(1)); // no game time passes while paused
        foreach (var b in new[] { 2, 5 })
        {
            Assert.StartsWith(" gameGUI\n", blocks[b]);
            Assert.Contains("gameOn True score 0 cities 6 silos 3 ready LCR paused False timeScale 1", blocks[b]);
        }
        Assert.True(float.Parse(Time(2), CultureInfo.InvariantCulture) > float.Parse(Time(1), CultureInfo.InvariantCulture) + 1);
        Assert.Equal(4, All(run, "[").Count(l => l.EndsWith("sound menuSelected"))); // Play, Resume (return), Resume (click), End Round
        Assert.Matches("(?s)sound fail.*steam leaderboard Highscores 0", run.Out);
        Assert.StartsWith(" gameGUI\nhighlighted: MainPlayButton", blocks[7]);
        Assert.Contains("gameOn False", blocks[7]);
    }

    [Fact]
    public void PostRoundMenuMovesOpensTheLeaderboardPlaysAgainAndGoesBack()
    {
        const string End = "key p;button B;wait 3.5;";
        var run = HostRun.Play(HostRun.NewData(), Keys + ";wait 1;" + End + "show;key up;wait 0.3;show;key up;wait 0.3;show;key return;wait 0.5;click 0 -0.4;wait 0.5;" +
            "key down;wait 0.3;key down;wait 0.3;show;key return;wait 2;show;" + End + "key down;wait 0.3;show;key return;wait 2;show");
        var highlighted = All(run, "highlighted:");
        Assert.Equal(new[] { "MainPlayButton", "Upgrade", "LeaderBoards", "MainPlayButton", "", "Back", "MainPlayButton" }, highlighted.Select(l => l.Substring(12).Trim()));
        Assert.Equal(2, All(run, "[").Count(l => l.EndsWith("steam overlay Leaderboards"))); // by the keys, then by a click
        Assert.Equal(2, All(run, "[").Count(l => l.EndsWith("sound roundStart")));
        var menus = All(run, "menus:");
        Assert.Contains("gameOn True", All(run, "round:")[4]); // Play: the next round
        Assert.Equal("menus: mainMenu", menus.Last()); // Back
    }

    [Fact]
    public void WhenTheSixthCityFallsTheRoundEndsWithItsScoreSavedAchievementsAndTheBestScoreUploaded()
    {
        var data = HostRun.NewData();
        var run = new Player(8, data).Type(Mouse).Defend(30).Type("wait 25;show;button B;wait 1.5;show").Finish();
        var events = All(run, "[");
        Assert.DoesNotContain("Exception", run.Err);
        int fail = Array.FindIndex(events, l => l.EndsWith("sound fail"));
        Assert.Equal(6, events.Take(fail).Count(l => l.EndsWith("sound loseCity"))); // the sixth city's fall ends it
        string When(string l) => l.Substring(1, l.IndexOf(']') - 1);
        Assert.InRange(float.Parse(When(events[fail]), CultureInfo.InvariantCulture) - float.Parse(When(events.Take(fail).Last(l => l.EndsWith("sound loseCity"))), CultureInfo.InvariantCulture), 0, 0.05f);
        Assert.Single(events, l => l.EndsWith("steam achievement MC_ach500"));
        Assert.Single(events, l => l.EndsWith("steam leaderboard Highscores 500"));
        Assert.Contains(events.Skip(fail), l => l.EndsWith("save atarimc.sav"));
        var menus = run.Out.Split("menus:");
        Assert.StartsWith(" gameGUI\nhighlighted: MainPlayButton", menus[menus.Length - 2]); // after the end transition
        Assert.Contains("text RoundScore: \"500\"", menus[menus.Length - 2]);
        Assert.Matches(" totalPoints=500 actualTotalPoints=500 bestScore=500 .* citiesLost=6 .* totalPointsEarned=500 ", All(run, "save:").Last());
        Assert.Contains("dat07=500", File.ReadAllLines(Path.Combine(data, "atarimc.sav"))); // the best score, kept
        Assert.StartsWith(" mainMenu", menus.Last());
        Assert.Contains("text TopScore: \"500\"", menus.Last());
    }

    [Fact]
    public void TheGroundAndGridTakeOnColourWithTheScoreAndTheScoreTextPulses()
    {
        var run = new Player(1).Type(Mouse).Defend(25).Finish();
        var scores = All(run, "round:").Select(l => int.Parse(Regex.Match(l, "score (\\d+)").Groups[1].Value)).ToArray();
        var views = All(run, "view:");
        Assert.True(scores.Last() >= 300);
        for (int i = 0; i < views.Length; i++) // one byte of red per 100 points
            Assert.Contains($"ground (166,54,56,{scores[i] / 100}) grid (166,54,56,{scores[i] / 100})", views[i]);
        Assert.Contains(views, v => Regex.IsMatch(v, "score-scale 1\\.[1-5]")); // grows as the score changes
        Assert.Contains("score-scale 1.00", views[0]);
        Assert.Contains(All(run, "text ScoreTextFlash"), l => Regex.IsMatch(l, ",0\\.[1-6]\\d*\\)$")); // and flashes
    }

    [Fact]
    public void ALostSiloRisesAgainWithItsParticlesAndTheRebuiltSoundAndFiresAgain()
    {
        // the tutorial missile, let through, falls straight down on the centre silo
        var run = new Player(2).Type(Mouse).Defend(52, spare: (name, x, y, vx, vy) => name.StartsWith("EnemyMissileTutorial")).Finish();
        var events = All(run, "[");
        Assert.DoesNotContain("Exception", run.Err);
        Assert.Single(events, l => l.EndsWith("sound loseSilo"));
        Assert.Single(events, l => l.EndsWith("sound rebuilt"));
        var after = run.Out.Substring(run.Out.IndexOf("sound loseSilo"));
        Assert.Contains("cities 6 silos 2", after);
        var rising = Regex.Matches(after, "rebuilding DummySilo8\\(Clone\\) \\(0.00, (\\S+)\\)\nparticles: Gameplay/Rebuilding08").Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
        Assert.Equal(-0.4f, rising.First(), 2);
        Assert.True(rising.Last() > -0.05f); // up from the ground
        var rebuilt = after.Substring(after.IndexOf("sound rebuilt"));
        Assert.DoesNotContain("Rebuilding08", rebuilt); // the building dust stops
        Assert.Matches("(?s)silos 3 ready .C. .*silos 3 ready .-. ", rebuilt); // ready, then fired
        Assert.Contains(" silosLost=1 ", All(run, "save:").Last());
    }
}
