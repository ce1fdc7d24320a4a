/*
 * Drives the host through its main and options menus with keys, controller axes and buttons and
 * the mouse, then checks the printed `show` blocks and event lines for highlights, sounds, saved
 * settings and the quit path. Each test starts a host with a fresh data folder through
 * HostRun.Play. The options test then plays a second run on the same folder to see that its
 * settings were kept.
 */
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Eight seconds of game time pass before the first input; the quit test's save stamped at 8.0x
    /// depends on this.
    /// </summary>
    const string Menu = "wait 8;";

    [Fact]
    public void KeysAndControllerMoveThroughPlayOptionsQuitAndConfirm()
    {
        // Each axis is pushed and set back to 0 before the wait, so one push makes one step: the
        // key moves down to Options, the stick to ExitGame, VerticalDpad 1 back up to Options, and
        // A opens the options menu with Back highlighted.
        var run = HostRun.Play(HostRun.NewData(), Menu + "key down;wait 0.3;show;axis \"Joystick Vertical\" 0.9;axis \"Joystick Vertical\" 0;wait 0.3;show;" +
            "axis VerticalDpad 1;axis VerticalDpad 0;wait 0.3;show;button A;wait 2;show");
        var highlights = Regex.Matches(run.Out, "highlighted: (\\S+)");
        Assert.Equal(new[] { "Options", "ExitGame", "Options", "Back" }, new[] { highlights[0].Groups[1].Value, highlights[1].Groups[1].Value, highlights[2].Groups[1].Value, highlights[3].Groups[1].Value });
        // The three moves each click; pressing A does not add a fourth menuClickClip.
        Assert.Equal(3, Regex.Matches(run.Out, "sound menuClickClip").Count);
        Assert.Equal("menus: optionsMenu", run.Last("menus:"));
    }

    [Fact]
    public void TheMouseSelectsWhatItIsOverAndClicksIt()
    {
        // The point (0, -0.2) lies over Options, so the click both highlights it and opens its
        // menu.
        var run = HostRun.Play(HostRun.NewData(), Menu + "click 0 -0.2;show;wait 2;show");
        Assert.Contains("highlighted: Options", run.Out);
        Assert.Equal("menus: optionsMenu", run.Last("menus:"));
    }

    [Fact]
    public void OptionsChangeLanguageSoundAndMusicAndBackSavesThem()
    {
        var data = HostRun.NewData();
        var run = HostRun.Play(data, Menu + "key down;wait 0.3;key return;wait 2;key down;wait 0.3;key left;wait 0.3;show;" +
            "key down;wait 0.3;key return;wait 0.3;key down;wait 0.3;key space;wait 0.3;show;click 0 -0.8;wait 0.5;show;key escape;wait 2;show");
        Assert.Contains("text Label: \"한국어\"", run.Out);
        Assert.Matches(" language=9 .* vibrate=1 .* audioVolume=0 .* musicVolume=0 ", run.Last("save:"));
        Assert.Contains("color (90,91,90,1)", run.Out);
        Assert.Equal("audio: music 0 pitch 1.00 effects 0", run.Last("audio:"));
        Assert.Equal("menus: mainMenu", run.Last("menus:"));

        // The second run waits on the same folder without touching a menu, so its save line can
        // only come from what the first run wrote.
        var again = HostRun.Play(data, "wait 1;show");
        Assert.Matches(" language=9 .* vibrate=1 .* audioVolume=0 .* musicVolume=0 ", again.Last("save:"));

        // Up from Back reaches Vibrate, as down from Music does
        var keys = HostRun.Play(HostRun.NewData(), Menu + "key down;wait 0.3;key return;wait 2;key up;wait 0.3;key return;wait 0.3;show");
        Assert.Equal("highlighted: VibrateToggle", keys.Last("highlighted:"));
        Assert.Matches(" vibrate=1 .* musicVolume=1 ", keys.Last("save:"));
    }

    [Fact]
    public void QuitSavesLeavesSteamAndEndsAfterTheExitTransition()
    {
        // The click at (0, -1) quits; the save comes at once, at 8.0x, and the quit about 2.5 s
        // later, at 10.5x.
        var run = HostRun.Play(HostRun.NewData(), Menu + "click 0 -1;wait 1;show;wait 3;show");
        Assert.Equal(0, run.Exit);
        Assert.DoesNotContain("SteamManager", run.Last("scripts:"));
        Assert.Matches("\\[8\\.0\\d\\] save atarimc.sav", run.Out);
        Assert.Matches("\\[10\\.5\\d\\] quit", run.Out);
        // The host ends at 10.5 s, before the last `wait 3` runs out, so the second `show` is
        // never printed.
        Assert.Single(Regex.Matches(run.Out, "scripts:"));
    }
}

public class AttractModeTests
{
    [Fact]
    public void MenuMissilesFlyBehindTheMenusAndAreGoneInARound()
    {
        // Twenty seconds of attract mode before Play; three seconds into the round, the second
        // `scripts:` line must hold no menu missiles.
        var run = HostRun.Play(HostRun.NewData(), "wait 20;show;key return;wait 3;show");
        var scripts = System.Array.FindAll(run.Out.Split('\n'), l => l.StartsWith("scripts:"));
        Assert.Matches("Menu_Missile [1-9]", scripts[0]);
        Assert.Matches("Menu_MissileExplosion [1-9]", scripts[0]);
        Assert.DoesNotMatch("Menu_Missile \\d", scripts[1]);
        Assert.Contains("gameOn True", run.Last("round:"));
    }
}
