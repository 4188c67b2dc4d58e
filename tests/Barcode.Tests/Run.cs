using System.Diagnostics;
using System.Reflection;

namespace Barcode.Tests;

// Starts a built exe under mono as a user would: copied into a fresh folder with its setting.ini,
// standard input written and closed; what it printed and the images in save/ are read afterwards.
public class Run
{
    public string Output = "";
    public string Dir = "";

    static string Built(string key) =>
        typeof(Run).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == key).Value!;

    public static string Exe(string program) => Path.GetFullPath(Built(program));

    // settings: "KEY=VALUE" lines that replace the shipped setting.ini's; withIni: false starts with no setting.ini
    public static Run Start(string program, string[] args, string input = "", string[]? settings = null, bool withIni = true)
    {
        var run = new Run { Dir = Directory.CreateTempSubdirectory("barcode").FullName };
        var exe = Path.Combine(run.Dir, program + ".exe");
        File.Copy(Exe(program), exe);
        if (withIni)
        {
            var lines = File.ReadAllLines(Path.GetFullPath(Built("setting.ini"))).ToList();
            foreach (var setting in settings ?? [])
            {
                // Drops any existing line for the same key, so a setting replaces it rather than
                // duplicating it.
                lines.RemoveAll(l => l.StartsWith(setting.Split('=')[0] + "="));
                lines.Add(setting);
            }
            File.WriteAllLines(Path.Combine(run.Dir, "setting.ini"), lines);
        }

        // The working directory is not the exe's folder, so setting.ini and save/ must be found
        // beside the exe.
        var start = new ProcessStartInfo("mono") { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = Path.GetTempPath() };
        start.ArgumentList.Add(exe);
        foreach (var arg in args) start.ArgumentList.Add(arg);
        // Keeps the console encoding UTF-8 so the Japanese messages compare as written.
        start.Environment["LANG"] = "C.UTF-8";
        using var process = Process.Start(start)!;
        // Output is read while input is written, so a full pipe cannot stall either side.
        var output = process.StandardOutput.ReadToEndAsync();
        process.StandardInput.Write(input);
        process.StandardInput.Close();
        // Input is closed before this wait, so a prompt meets end of input instead of hanging. On
        // timeout the whole process tree is killed.
        if (!process.WaitForExit(60000))
        {
            process.Kill(true);
            throw new TimeoutException(program + " did not end");
        }
        run.Output = output.Result;
        return run;
    }

    /// <summary>
    /// Sorted for stable comparison. Empty when nothing was saved.
    /// </summary>
    public string[] Images => Directory.Exists(Path.Combine(Dir, "save"))
        ? Directory.GetFiles(Path.Combine(Dir, "save")).Select(f => Path.GetFileName(f)).Order().ToArray()
        : [];

    // the digits that zbarimg reads from save/<name>, "" when it reads none
    public string Read(string name)
    {
        var start = new ProcessStartInfo("zbarimg", ["-q", "--raw", Path.Combine(Dir, "save", name)]) { RedirectStandardOutput = true, RedirectStandardError = true };
        using var process = Process.Start(start)!;
        // Stderr is drained so zbarimg cannot block on a full pipe.
        _ = process.StandardError.ReadToEndAsync();
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output.Trim();
    }
}
