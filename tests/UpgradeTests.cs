/*
 * Tests the upgrade shop by playing host scripts against data folders that Player seeds with
 * chosen points and upgrade levels. Each test starts from the PostRound and Shop command prefixes.
 * All collects the first capture group of every regex match, and Shows splits the output into one
 * chunk per show dump, with the menu name on each chunk's first line. The tests cover moving
 * through the shop, spending points, the effect of upgrades on the next round, the achievements
 * and the saved state after a restart.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class UpgradeTests
{
    // End the first round at once (pause, End Round) and wait for the post-round menu (RESTART selected); then open the shop.
    const string PostRound = "wait 8;key return;wait 3;key p;wait 0.3;key down;wait 0.3;key return;wait 6;";
    /// <summary>
    /// From the post-round menu, with RESTART selected, up then return opens the shop.
    /// </summary>
    const string Shop = PostRound + "key up;wait 0.3;key return;wait 2;";

    // A player with saved points and upgrade levels: atarimc.sav as stubs/ES2 writes it, with SaveManager's tags.
    static string Player(int points, int level = 0, int power = -1)
    {
        var data = HostRun.NewData();
        // Each tag becomes a datNN line: dat06 holds the points; dat01, dat08 and dat09 hold 1;
        // dat21 and dat42 hold power when it is 0 or more and level otherwise; dat23, dat25,
        // dat27, dat47, dat52 and dat57 hold level; every other tag holds 0. For example,
        // Player(8500, 0, 4) writes dat06=8500 and dat21=dat42=4.
        File.WriteAllLines(Path.Combine(data, "atarimc.sav"), "01 03 04 05 06 07 08 09 10 17 19 21 22 23 24 25 26 27 28 29 31 32 33 34 36 37 38 39 40 41 42 47 52 57 62"
            .Split(' ').Select(t => "dat" + t + "=" + (t == "06" ? points : t is "01" or "08" or "09" ? 1 : t is "21" or "42" && power >= 0 ? power
                : t is "21" or "23" or "25" or "27" or "42" or "47" or "52" or "57" ? level : 0)));
        return data;
    }

    static string[] All(string text, string pattern) => Regex.Matches(text, pattern).Select(m => m.Groups[1].Value).ToArray();
    /// <summary>
    /// Skip(1) drops the text before the first dump.
    /// </summary>
    static string[] Shows(HostRun run) => run.Out.Split("menus: ").Skip(1).ToArray();

    [Fact]
    public void KeysControllerAndMouseOpenTheShopMoveOverTheCardsAndBackSaves()
    {
        // From Back, up then right lands on UpgradeReload. Controller B and A, then clicks at (0,
        // -2.8) and (0, -1.1), each leave and re-enter the shop, and escape leaves it last.
        var run = HostRun.Play(Player(1234), Shop + "show;key up;wait 0.3;key right;wait 0.4;show;wait 0.4;show;key left;wait 0.3;show;key down;wait 0.3;show;" +
            "button B;wait 2;show;button A;wait 2;show;click 0 -2.8;wait 2;show;click 0 -1.1;wait 2;show;key escape;wait 2;show");
        var shows = Shows(run);
        Assert.Equal("upgradeMenu upgradeMenu upgradeMenu upgradeMenu upgradeMenu gameGUI upgradeMenu gameGUI upgradeMenu gameGUI", string.Join(" ", shows.Select(s => s.Split('\n')[0])));
        Assert.Equal("Back UpgradeReload UpgradeReload UpgradePower Back Upgrade Back Back Back Upgrade", string.Join(" ", All(run.Out, "highlighted: (\\S+)")));
        Assert.Contains("text Points: \"1234\"", shows[0]);
        string Scale(string show, string card) => Regex.Match(show, "button " + card + " \\S+ \\S+ scale (\\S+)").Groups[1].Value;
        Assert.Equal("1.60", Scale(shows[1], "UpgradePower"));
        // The two dumps taken 0.4 s apart show different UpgradeReload scales, so the highlighted
        // card's scale is still changing.
        Assert.NotEqual(Scale(shows[1], "UpgradeReload"), Scale(shows[2], "UpgradeReload"));
        // Counting from the first shop dump, three saves match the three exits to gameGUI.
        Assert.Equal(3, Regex.Matches(run.Out.Substring(run.Out.IndexOf("menus: upgradeMenu")), "save atarimc\\.sav").Count);
    }

    [Fact]
    public void ConfirmOrClickSpendsPointsIntoACardUntilItLevelsUpAndNoPointsSaysNo()
    {
        // Return on UpgradeReload spends 500 of the 8500 points; the click at (-4.2, -0.3) buys
        // the power card, and the click at (1.4, -0.3) finds no points left.
        var run = HostRun.Play(Player(8500, 0, 4), Shop + "key up;wait 0.3;key right;wait 0.3;key return;wait 0.3;show;wait 1.5;show;" +
            "click -4.2 -0.3;wait 1.5;show;click 1.4 -0.3;wait 0.2;show");
        var shows = Shows(run);
        Assert.Contains("particles: UpgradeReload/UpgradingParticle", shows[0]);
        Assert.Contains("text Points: \"8000\"", shows[0]);
        Assert.Equal("5 2 1 1", string.Join(" ", All(shows[1], "text Level: \"(\\S+)\"")));
        // The power purchase takes the remaining 8000 and raises that card's display from 5 to
        // MAX, so its particles stop.
        Assert.Equal("MAX 2 1 1", string.Join(" ", All(shows[2], "text Level: \"(\\S+)\"")));
        Assert.DoesNotContain("UpgradingParticle", shows[2]);
        Assert.Equal("upgrading powerup upgrading powerup buyNo", string.Join(" ", All(run.Out, "sound (upgrading|powerup|buyNo)")));
        // 0.2 s after the refused click, the NotEnough text's alpha is still above 0.5.
        Assert.True(global::Player.D(Regex.Match(shows[3], "NotEnough: .* color \\(255,255,255,(\\S+)\\)").Groups[1].Value) > 0.5);
        Assert.Matches(" totalPoints=0 .* powerLevel=5 speedLevel=0 reloadLevel=1 .* upPowL=5 .* upRelL=1 ", run.Last("save:"));
    }

    [Fact]
    public void UpgradesGiveTheNextRoundBiggerBlastsFasterMissilesShorterReloadsAndFasterRebuilds()
    {
        // Round 1 untouched until the centre silo, lost to the tutorial missile, rises again; round 2 fires at once at (4, 0).
        var commands = "wait 8;key return;wait 21;" + string.Concat(Enumerable.Repeat("wait 1;show;", 13)) +
            "key p;wait 0.3;key down;wait 0.3;key return;wait 6;key return;wait 1;click 4 0;" + string.Concat(Enumerable.Repeat("wait 0.1;show;", 24));
        // The same script runs twice, once with every upgrade tag at 0 and once with every upgrade
        // tag at 5; power stays -1, so dat21 and dat42 follow level.
        var runs = new[] { 0, 5 }.Select(level => HostRun.Play(Player(0, level), commands).Out).ToArray();
        // Average change in the rebuilding silo's y between consecutive reports, taken from first
        // to last report.
        double Rise(string o) { var y = All(o, "rebuilding \\S+ \\(\\S+ (\\S+)\\)").Select(global::Player.D).ToArray(); return (y[^1] - y[0]) / (y.Length - 1); }
        string Round2(string o) => o.Substring(o.LastIndexOf("sound roundStart"));
        // Time from the first player shot to the first enemy explosion, both read from the
        // bracketed times in round 2.
        double Flight(string o) => global::Player.D(All(Round2(o), "\\[(\\S+)\\] sound enemyExplode")[0]) - global::Player.D(All(Round2(o), "\\[(\\S+)\\] sound playerShoot")[0]);
        double Blast(string o) => All(Round2(o), "blast PlayerMissileExplosion \\S+ \\S+ size (\\S+)").Select(global::Player.D).Max();
        Assert.True(Rise(runs[0]) > 0 && Rise(runs[1]) > 1.5 * Rise(runs[0]), "rebuild");
        Assert.True(Blast(runs[1]) > 1.3 * Blast(runs[0]), "power");
        Assert.True(Flight(runs[1]) < 0.8 * Flight(runs[0]), "speed");
        // The twelfth "ready" report of round 2 differs between the two runs, which shows the
        // shorter reload.
        Assert.Equal(new[] { "LC-", "LCR" }, runs.Select(o => All(Round2(o), "ready (\\S+)")[11]));
    }

    [Fact]
    public void MaxingEachUpgradeSetsItsAchievementAndAllFourSetMaxUpgradesEachOnce()
    {
        // Confirm, wait out the level-up, then move right to the next card.
        var buy = "key return;wait 1.6;key right;wait 0.3;";
        var run = HostRun.Play(Player(32000, 4), Shop + "key up;wait 0.3;" + buy + buy + buy + buy + "show");
        // Every card starts at level 4, so one purchase each maxes it. Each powerup sound is
        // followed by that card's achievement, and MC_achMaxUpgrades comes only once, after the
        // fourth.
        Assert.Equal("powerup MC_achMaxPower powerup MC_achMaxReload powerup MC_achMaxSpeed powerup MC_achMaxRebuild MC_achMaxUpgrades",
            string.Join(" ", All(run.Out, "(?:sound|steam achievement) (powerup|MC_\\S+)")));
        Assert.Equal("MAX MAX MAX MAX", string.Join(" ", All(Shows(run)[0], "text Level: \"(\\S+)\"")));
    }

    [Fact]
    public void PointsAndLevelsAreAsTheyWereAfterARestart()
    {
        var data = Player(700);
        // Of the 700 points, 500 buy reload level 1 and the remaining 200 go into power, which is
        // why upPowLP=200; down then return select Back.
        HostRun.Play(data, Shop + "key up;wait 0.3;key right;wait 0.3;key return;wait 1.6;key left;wait 0.3;key return;wait 1.6;key down;wait 0.3;key return;wait 2");
        var again = HostRun.Play(data, "wait 1;show");
        Assert.Matches(" totalPoints=0 .* powerLevel=0 speedLevel=0 reloadLevel=1 .* upPowL=0 upPowLP=200 upSpeL=0 upSpeLP=0 upRelL=1 upRelLP=0 ", again.Last("save:"));
    }
}
