using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host afresh, with empty PlayerPrefs, and plays through its commands.
/// </summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();
    readonly Host host;

    protected Play()
    {
        host = new Host(new StringReader(""), output);
    }

    // What the commands printed.
    protected string Do(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
            host.Do(command);
        return output.ToString().Substring(from);
    }

    protected static GameObject Named(string name) => Host.Named(name);
    protected static T Get<T>(string name) where T : Component => Named(name).GetComponent<T>();

    // Opens a level from the level select screen, waits out its instruction and taps to start.
    protected string Level(int level, int missionClear)
    {
        PlayerPrefs.SetInt("MissionClear", missionClear);
        return Do("tap play", "tap level" + level, "wait 5.1", "tap tap");
    }

    protected string Level(int level) => Level(level, level);

    protected const string Won = "enter pickup0_1;wait 3.1;enter checkpoint0_1";
}
