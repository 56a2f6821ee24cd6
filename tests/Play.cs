// Drives the game as the example program does: a scene that it registers, its commands, frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every helper works through the shared Host, Program.Execute and SceneManager state, which is why
/// the assembly attribute above turns off parallel tests.
/// </summary>
static class Play
{
    /// <summary>
    /// Counts Start calls, so each run gets a prefs file of its own, even several runs within one
    /// test.
    /// </summary>
    static int runs;

    /// <summary>
    /// Registers the scenes once, before any helper can load one.
    /// </summary>
    static Play() { Scenes.Register(); }

    /// <summary>Starts a fresh run at a scene, with PlayerPrefs in a file of the test's own.</summary>
    public static void Start(string scene, int currentChar = 0, Dictionary<string, int> prefs = null, [CallerMemberName] string test = "")
    {
        // For example, the third run overall, made from a test named T, uses game-tests/T-3.txt in
        // the temp folder. Deleting it first keeps earlier prefs out.
        string file = Path.Combine(Path.GetTempPath(), "game-tests", test + "-" + ++runs + ".txt");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.Delete(file);
        // The file is chosen before any SetInt, so the seeded values go into the new file.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
        if (prefs != null) foreach (KeyValuePair<string, int> p in prefs) PlayerPrefs.SetInt(p.Key, p.Value);
        // Resets the host, fixes the random seed and clears the static selections that outlive a
        // scene, all before the load so the scene's scripts see them.
        Host.Reset();
        UnityEngine.Random.InitState(7);
        characterSelectController.currentChar = currentChar;
        pauseMenu.GameIsPaused = false;
        playerMovement.controllerOn = false;
        Host.Load(scene);
    }

    public static void Do(params string[] lines)
    {
        // Command output is discarded; only Show keeps the printed lines.
        foreach (string line in lines) Program.Execute(line, TextWriter.Null);
    }

    public static void Frames(int n) { Do("frames " + n); }

    /// <summary>The lines that the show command prints.</summary>
    public static string[] Show()
    {
        StringWriter screen = new StringWriter();
        Program.Execute("show", screen);
        return screen.ToString().Split(Environment.NewLine);
    }

    /// <summary>
    /// Uses two frames: one with the button held and one after release, so the press and the
    /// release each get a frame.
    /// </summary>
    public static void Tap(string button) { Do("hold " + button, "frames 1", "release " + button, "frames 1"); }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>
    /// GameObject.Find returns null for an unknown name, so this throws when no active object has
    /// that name.
    /// </summary>
    public static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

    public static GameObject Player { get { return GameObject.FindWithTag("player"); } }

    public static shooting Gun { get { return Get<shooting>("gun"); } }

    /// <summary>The active objects of that name, children included.</summary>
    public static List<GameObject> All(string name)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects()) Collect(root.transform, name, found);
        return found;
    }

    static void Collect(Transform t, string name, List<GameObject> found)
    {
        // An inactive object is skipped together with all its children.
        if (!t.gameObject.activeInHierarchy) return;
        if (t.name == name) found.Add(t.gameObject);
        foreach (Transform child in t) Collect(child, name, found);
    }

    public static void Put(GameObject go, float x, float y) { go.transform.position = new Vector3(x, y, 0f); }

    /// <summary>Makes one of the spawner's enemy kinds at a point, as enemySpawner does.</summary>
    public static GameObject SpawnEnemy(int kind, float x, float y)
    {
        return UnityEngine.Object.Instantiate(Get<enemySpawner>("spawner").enemys[kind], new Vector3(x, y, 0f), Quaternion.identity);
    }

    /// <summary>Keeps the waves away, for tests of something else in the dungeon.</summary>
    public static void StopSpawner()
    {
        // Disabling the spawner stops new waves. The frame lets the deferred Destroy calls take
        // effect before the test goes on.
        Get<enemySpawner>("spawner").enabled = false;
        foreach (GameObject enemy in Enemies()) UnityEngine.Object.Destroy(enemy);
        Frames(1);
    }

    public static List<GameObject> Enemies()
    {
        // Enemies are root objects tagged purple.
        return new List<GameObject>(SceneManager.GetActiveScene().GetRootGameObjects()).FindAll(go => go.tag == "purple");
    }

    public static List<string> Played()
    {
        List<string> names = new List<string>();
        // Names of the clips the shared sound holder's AudioSource has played, in the order it
        // recorded them.
        foreach (AudioClip clip in SFXController.sFXController.GetComponent<AudioSource>().playedClips) names.Add(clip.name);
        return names;
    }

    public static Dictionary<string, int> Prefs(params (string, int)[] pairs)
    {
        Dictionary<string, int> d = new Dictionary<string, int>();
        // A repeated key keeps its last value.
        foreach ((string key, int value) in pairs) d[key] = value;
        return d;
    }
}
