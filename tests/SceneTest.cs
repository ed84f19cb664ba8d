using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Engine state is global: tests run one at a time, each on a freshly loaded scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        // Statics outlive a scene, as in the engine; the tests start each from the app's start.
        typeof(OverAll).TypeInitializer.Invoke(null, null);
        OverAll.IsDmJiaZai = false;
        OverAll.G_AnimeType = 0;
        ArScene.Load();
    }

    static readonly string server = FindServer();

    static string FindServer()
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs", "server"))) dir = Path.GetDirectoryName(dir);
        return Path.Combine(dir, "stubs", "server");
    }

    protected static string Url(string file) => new Uri(Path.Combine(server, file)).AbsoluteUri;

    protected static string Read(string file) => File.ReadAllText(Path.Combine(server, file));

    /// <summary>A data file of the test's own, as a file:// URL.</summary>
    protected static string Write(string json)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, json);
        return new Uri(path).AbsoluteUri;
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Execute(line);
    }

    protected static void LoadPosts() => Run("BiaoQian.RestUrl " + Url("tags.json"), "wait 1.5");

    protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    protected static List<string> Calls => AndroidJavaObject.Calls;

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Math.Abs(expected.x - actual.x) < 0.01 && Math.Abs(expected.y - actual.y) < 0.01
            && Math.Abs(expected.z - actual.z) < 0.01, "expected " + expected + ", was " + actual);
    }
}
