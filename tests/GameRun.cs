using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

// These tests run the built program, each in a working directory of its own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a user does, in a fresh working directory that keeps its PlayerPrefs.txt
/// across runs, types the commands and returns what it printed.
/// </summary>
public class GameRun
{
    public const string MAIN = "MainUi(Clone)/AllContain/";
    public const string BUTTONS = MAIN + "Buttons/";

    public readonly string Dir = Directory.CreateTempSubdirectory("game").FullName;

    public string Prefs
    {
        get { return File.ReadAllText(Path.Combine(Dir, "PlayerPrefs.txt")); }
    }

    public void SetPref(string key, string value)
    {
        File.AppendAllText(Path.Combine(Dir, "PlayerPrefs.txt"), key + "\t" + value + "\n");
    }

    public string Run(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", new[] { typeof(Player).Assembly.Location })
        {
            WorkingDirectory = Dir,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8
        };
        using (Process process = Process.Start(start))
        {
            process.StandardInput.Write(string.Join("\n", commands) + "\n");
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }
}
