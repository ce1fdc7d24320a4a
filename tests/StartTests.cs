/*
 * Starts the host from scripted keyboard commands and checks what it prints and the files it
 * leaves in its data folder. Each test creates a fresh folder with HostRun.NewData and plays a
 * semicolon-separated script with HostRun.Play. It then checks Out, Err, Exit or the latest line
 * that begins with a given prefix. The first two tests play twice against one folder, so the
 * second start reads what the first saved.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsTheMainMenuAndCountsTheTimesOpened()
    {
        var data = HostRun.NewData();
        var run = HostRun.Play(data, "wait 8;show");
        Assert.Equal("", run.Err);
        Assert.Contains("sound musicShort", run.Out);
        Assert.Equal("menus: mainMenu", run.Last("menus:"));
        Assert.Equal("highlighted: MainPlayButton", run.Last("highlighted:"));
        Assert.Matches("Menu_Missile [1-9]", run.Last("scripts:"));
        Assert.Contains("dat04=1", File.ReadAllLines(Path.Combine(data, "atarimc.sav")));

        // The second start finds the first run's atarimc.sav, so both timesOpened and dat04 go
        // from 1 to 2.
        var second = HostRun.Play(data, "wait 1;show");
        Assert.Contains(" timesOpened=2 ", second.Last("save:"));
        Assert.Contains("dat04=2", File.ReadAllLines(Path.Combine(data, "atarimc.sav")));
    }

    [Fact]
    public void FirstStartTakesTheMachinesLanguageAndLaterStartsKeepIt()
    {
        var data = HostRun.NewData();
        // Down and return open the options screen, whose label is still German; down and left then
        // step the language to Russian, and escape leaves.
        var german = HostRun.Play(data, "wait 8;show;key down;wait 0.3;key return;wait 2;key down;wait 0.3;key left;wait 0.3;key escape;wait 2;show",
            env: new Dictionary<string, string> { ["LANG"] = "de_DE.UTF-8", ["LC_ALL"] = "de_DE.UTF-8" });
        Assert.Contains("text Label: \"OPTIONEN\"", german.Out);
        Assert.Contains("text BestScoreLabel: \"BESTES ERGEBNIS:\"", german.Out);
        Assert.StartsWith("text BestScoreLabel: \"ЛУЧШИЙ РЕЗУЛЬТАТ:\"", german.Last("text BestScoreLabel:")); // Russian, chosen in Options
        Assert.Contains("langSet=1", File.ReadAllLines(Path.Combine(data, "playerprefs.txt")));

        // A C locale gives neither German nor Russian, so Russian text and language=1 here can
        // only come from the saved choice marked by langSet=1.
        var later = HostRun.Play(data, "wait 8;show", env: new Dictionary<string, string> { ["LANG"] = "C.UTF-8", ["LC_ALL"] = "C.UTF-8" });
        Assert.Contains(" language=1 ", later.Last("save:"));
        Assert.Contains("text Label: \"НАСТРОЙКИ\"", later.Out);
    }

    [Fact]
    public void QuitAndEndOfInputEndCleanlyAndAWrongCommandIsReported()
    {
        // The unknown "jump" is reported but the script goes on, and quit ends it before the
        // second show, leaving exactly one "menus:" dump.
        var run = HostRun.Play(HostRun.NewData(), "jump 3;wait 1;show;quit;show");
        Assert.Equal(0, run.Exit);
        Assert.Contains("error: unknown command jump", run.Out);
        Assert.Single(run.Out.Split('\n'), l => l.StartsWith("menus:"));
        // A script that runs out without quit also exits with code 0.
        Assert.Equal(0, HostRun.Play(HostRun.NewData(), "wait 1").Exit);
    }
}
