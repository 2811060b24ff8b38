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

    /// <summary>The colour state of each zone of the ring, once it has been painted.</summary>
    public int[] States()
    {
        Do("wait 0.3");
        return Regex.Matches(Do("show"), @"^zones(\d+) .*ZoneCollider\.stateColliderOfZone=(\d+)", RegexOptions.Multiline)
            .OrderBy(m => int.Parse(m.Groups[1].Value)).Select(m => int.Parse(m.Groups[2].Value)).ToArray();
    }

    /// <summary>A ball hits a zone of that colour state and leaves it; returns the zone's index.</summary>
    public int HitZone(int state, string ball = "Ball")
    {
        int zone = Array.IndexOf(States(), state);
        Assert.True(zone >= 0, "no zone in state " + state);
        Do($"hit {ball} zones{zone}", $"part {ball} zones{zone}");
        return zone;
    }

    public int Score => int.Parse(Get("scoreText", "text").Trim());

    /// <summary>Hits the zones that pay most, never red or purple, until the score reaches target.</summary>
    public void ScoreTo(int target)
    {
        for (int hits = 0; Score < target && hits < 2000; hits++)
        {
            var states = States();
            HitZone(new[] { 8, 7, 6, 3, 4, 1 }.First(states.Contains));
        }
    }
}
