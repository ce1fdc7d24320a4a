using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class SlipTests
{
    [Fact]
    public void BackFromThePostRoundMenuCountsTheRoundOnce()
    {
        // The tutorial missile is hit (25), the round is ended from the pause menu, then Back.
        var run = HostRun.Play(HostRun.NewData(), "wait 8;key return;wait 6;click 0 2.3;wait 3;key p;wait 0.5;key down;wait 0.3;key return;wait 8;show;click 0 -2.5;wait 3;show");
        Assert.Equal("menus: mainMenu", run.Last("menus:"));
        Assert.Matches(" totalPoints=25 actualTotalPoints=25 bestScore=25 .* totalPointsEarned=25 ", run.Last("save:"));
        // The round's points must reach the leaderboard exactly once, even though the post-round
        // menu is left with Back.
        Assert.Single(Regex.Matches(run.Out, "steam leaderboard Highscores"));
    }

    [Fact]
    public void TheScattererDropsItsFiveBombsOnce()
    {
        // A player with every upgrade maxed holds out until the scatterer comes (120 s into the round) and lets it drop.
        var data = HostRun.NewData();
        // This short run only creates atarimc.sav so that its lines can be rewritten.
        HostRun.Play(data, "wait 0.1");
        var save = Path.Combine(data, "atarimc.sav");
        File.WriteAllLines(save, File.ReadAllLines(save).Select(l => Regex.Replace(l, "^(dat21|dat23|dat25|dat27)=.*", "$1=5")));
        int most = 0;
        var run = new Player(3, data).Type("wait 8;key return;wait 2").Defend(130, spare: name => name.StartsWith("EnemySmartPlane"), also: look =>
        {
            var bombs = Regex.Match(look.Single(l => l.StartsWith("scripts:")), "Enemy_ScattererBomb (\\d+)");
            // Keeps the highest bomb count seen in any look. A result of exactly 5 means the bombs
            // were dropped once and not twice.
            most = bombs.Success ? System.Math.Max(most, int.Parse(bombs.Groups[1].Value)) : most;
            return null;
        }).Finish();
        Assert.Contains("EnemySmartPlane", run.Out);
        Assert.Equal(5, most);
    }
}
