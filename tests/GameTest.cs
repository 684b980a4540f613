using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and the scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the README's commands into the example's scenes, as the program does, and reads the result.
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Out = TextWriter.Null;
        PlayerPrefs.DeleteAll();
        for (int n = 13; n <= 24; n++) typeof(Shoot).Assembly.GetType("GoLevel" + n).GetField("LevelIsDone").SetValue(null, false);
    }

    protected static void Start(string scene, params string[] commands)
    {
        Assert.True(Session.Begin(scene));
        Play(commands);
    }

    protected static void Play(params string[] commands)
    {
        foreach (var command in commands) Session.Execute(command);
    }

    protected static GameObject Obj(string name) => Host.Find(name);

    protected static bool Active(string name) => Obj(name).activeSelf;

    protected static string Text(string name) => Obj(name).GetComponent<Text>().text;

    protected static float Number(string name) => float.Parse(Text(name), CultureInfo.InvariantCulture);

    protected static string Scene => Application.loadedLevelName;

    protected static bool Printed(string line) => Host.Printed.Contains(line);

    protected static int Count(string name) => Host.Objects.Count(o => o.name == name);

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    protected static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    // Kills each of the mission's K soldiers with a shot that hits, 2 s apart.
    protected static void KillAll(int soldiers)
    {
        for (int i = 0; i < soldiers; i++) Play("touch AtleqTex", "hit soldier", "wait 2");
    }

    // Fires with the key, 1.5 s apart; each bullet meets the first object of that tag, if one is given.
    protected static void Shots(int count, string hitTag = null)
    {
        for (int i = 0; i < count; i++)
        {
            Play("key left ctrl");
            if (hitTag != null) Play("hit " + hitTag);
            Play("wait 1.5");
        }
    }

    protected static void AssertNoErrors() => Assert.DoesNotContain(Host.Printed, line => line.StartsWith("Error", StringComparison.Ordinal));
}
