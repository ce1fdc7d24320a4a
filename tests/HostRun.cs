// Runs the built host as its own process, with its own data folder and a fixed seed, feeds it typed commands and
// keeps what it prints: the scripts keep their state in statics, so each run is a fresh game.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

class HostRun
{
    public string Out, Err;
    public int Exit;

    public static string NewData() => Directory.CreateTempSubdirectory("mc-test-").FullName;

    public static HostRun Play(string data, string commands, int seed = 1, Dictionary<string, string> env = null)
    {
        var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "host.dll"));
        foreach (var a in new[] { "--seed", seed.ToString(), "--data", data }) info.ArgumentList.Add(a);
        if (env != null) foreach (var kv in env) info.Environment[kv.Key] = kv.Value;
        using var p = Process.Start(info);
        var err = p.StandardError.ReadToEndAsync();
        var output = p.StandardOutput.ReadToEndAsync();
        p.StandardInput.Write(commands.Replace(";", "\n") + "\n");
        p.StandardInput.Close();
        if (!p.WaitForExit(240_000)) { p.Kill(); throw new TimeoutException("host did not end"); }
        return new HostRun { Out = output.Result, Err = err.Result, Exit = p.ExitCode };
    }

    // The last `show` block's line that starts with the given prefix.
    public string Last(string prefix)
    {
        string found = null;
        foreach (var line in Out.Split('\n')) if (line.StartsWith(prefix)) found = line.TrimEnd();
        return found;
    }
}
