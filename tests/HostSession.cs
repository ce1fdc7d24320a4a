// Plays the host as a person at the keyboard would: type a command, read what `show` prints, aim at what it lists.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

sealed class HostSession : IDisposable
{
    readonly Process process;
    public readonly StringBuilder Log = new StringBuilder();

    public HostSession(string data, int seed)
    {
        var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        foreach (var a in new[] { Path.Combine(AppContext.BaseDirectory, "host.dll"), "--seed", seed.ToString(), "--data", data }) info.ArgumentList.Add(a);
        process = Process.Start(info);
    }

    public void Send(string command) => process.StandardInput.WriteLine(command);

    // Runs `show` and returns its lines; the event lines printed since the last call go to Log.
    public string[] Show()
    {
        Send("show");
        var lines = new List<string>();
        for (string line; (line = process.StandardOutput.ReadLine()) != null;)
        {
            Log.AppendLine(line);
            lines.Add(line);
            if (line.StartsWith("save:")) break;
        }
        return lines.ToArray();
    }

    // Defends the cities: fires just below the lowest enemy on screen that no recent shot covers, while a silo is ready.
    // Stops when `done` says so or the round is over; returns the last `show`.
    public string[] Defend(Func<string[], bool> done, int steps)
    {
        var shots = new List<(float x, float y, int step)>();
        string[] shown = Show();
        for (int step = 0; step < steps && !done(shown) && shown.Any(l => l.StartsWith("round: gameOn True")); step++)
        {
            shots.RemoveAll(s => step - s.step > 8);
            var target = shown.Select(l => Regex.Match(l, "^enemy \\S+ \\S* \\((\\S+), (\\S+)\\)")).Where(m => m.Success)
                .Select(m => (x: float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), y: float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture)))
                .Where(e => e.y < 3f && e.y > -2.6f && shots.All(s => Math.Abs(e.x - s.x) > 0.5f || Math.Abs(e.y - 0.5f - s.y) > 0.8f))
                .OrderBy(e => e.y).FirstOrDefault();
            if (target != default && !shown.Any(l => l.Contains(" ready --- ")))
            {
                float y = Math.Max(target.y - 0.5f, -2.5f);
                Send(string.Format(CultureInfo.InvariantCulture, "click {0:0.00} {1:0.00}", target.x, y));
                shots.Add((target.x, y, step));
            }
            Send("wait 0.2");
            shown = Show();
        }
        return shown;
    }

    public void Dispose()
    {
        process.StandardInput.Close();
        process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        process.Dispose();
    }
}
