using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The player started as a user starts it, on a new GAME_DATA folder, driven with the player's
/// commands; what it prints is read back.
/// </summary>
public sealed class GameRun
{
    public readonly string Folder = Directory.CreateTempSubdirectory("ring-").FullName;
    readonly StringWriter output = new StringWriter();
    int read;

    /// <summary>Saved preferences given as key, then an int or a float.</summary>
    public GameRun(string device = "tester", params object[] prefs)
    {
        File.WriteAllLines(Path.Combine(Folder, "playerprefs.txt"), Enumerable.Range(0, prefs.Length / 2)
            .Select(i => prefs[2 * i] + "\t" + (prefs[2 * i + 1] is int ? "int" : "float") + "\t" + prefs[2 * i + 1]));
        Start(device);
    }

    /// <summary>The next start of the game, with the same folder.</summary>
    public void Start(string device = "tester")
    {
        Environment.SetEnvironmentVariable("GAME_DATA", Folder);
        Environment.SetEnvironmentVariable("DEVICE_ID", device);
        Player.Start(output);
    }

    /// <summary>Runs the lines and returns what they printed.</summary>
    public string Do(params string[] lines)
    {
        foreach (var line in lines) Player.Execute(line);
        var text = output.ToString().Substring(read);
        read = output.ToString().Length;
        Assert.DoesNotContain("Exception", text);
        return text;
    }

    public string Show(string name) => Do("show " + name).Trim();

    /// <summary>The value of key on the object's show line.</summary>
    public string Get(string name, string key) => Regex.Match(Show(name), " " + Regex.Escape(key) + "=(\"[^\"]*\"|\\S+)").Groups[1].Value.Trim('"');

    public bool Active(string name) => !Show(name).Contains(" inactive");

    public float Number(string name, string key) => float.Parse(Get(name, key), System.Globalization.CultureInfo.InvariantCulture);
}
