using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game on the menu, as the program does, with its own PlayerPrefs file,
/// and drives it with the program's commands.
/// </summary>
public abstract class Session : IDisposable
{
    protected readonly string prefs = Path.GetTempFileName();

    protected Session()
    {
        File.Delete(prefs);
        Program.Start(prefs, 7);
    }

    public void Dispose() => File.Delete(prefs);

    protected static bool Run(params string[] commands)
    {
        bool running = true;
        foreach (string command in commands) running = Program.Run(command);
        return running;
    }

    protected static GameObject Find(string name) => EngineHost.SceneObjects.FirstOrDefault(g => g.name == name);

    protected static int Logged(string line) => EngineHost.log.Count(l => l == line);

    // From the menu into a round that has just begun: the connection check, then Play.
    protected static void ToRound() => Run("press Play", "wait 3.1", "press Play", "wait 0.6");

    // A copy of one of the round's spawner prefabs, placed as the spawners place them.
    protected static GameObject Spawn(string prefab, float x, float y)
    {
        GameObject original = Find("AntSpawner").GetComponent<antSpawner>().ant
            .Concat(Find("BottomToUp").GetComponent<AntSpawnBotton_up>().ant)
            .Concat(Find("RightToLeft").GetComponent<rightToLeft>().spwamobj)
            .Concat(Find("LeftToRight").GetComponent<right_left_cross>().spwamobj)
            .First(p => p.name == prefab);
        return (GameObject)UnityEngine.Object.Instantiate(original, new Vector3(x, y, 0), Quaternion.identity);
    }

    protected static GameObject Tagged(GameObject root, string tag) =>
        root.tag == tag ? root : EngineHost.SceneObjects.First(g => g.tag == tag && ReferenceEquals(g.transform.parent, root.transform));

    protected static void Tap(GameObject insect)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(insect.transform.position);
        Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y));
    }

    // Three ants reach the bottom edge at once.
    protected static void LoseAllLives()
    {
        foreach (float x in new[] { -2f, 0f, 2f }) Spawn("Ant1", x, -4.9f);
        Run("wait 0.1");
    }
}
