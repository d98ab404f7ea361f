using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game through the host, as the program does, with a save folder of its own,
/// and plays typed lines; the player log is kept for the assertions.
/// </summary>
public abstract class HostTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
    readonly TextWriter standardError = Console.Error;

    protected HostTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Console.SetError(log);
    }

    protected string SavePath => Path.Combine(dataPath, "player.json");

    /// <summary>
    /// Writes a save as the game's own Save would, for the next start to read.
    /// </summary>
    protected void Save(PlayerData data)
    {
        Directory.CreateDirectory(dataPath);
        File.WriteAllText(SavePath, JsonUtility.ToJson(data));
    }

    /// <summary>
    /// Starts afresh and plays the lines; returns what `show` printed.
    /// </summary>
    protected string Start(string lines = "")
    {
        Host.Start();
        return Play(lines);
    }

    protected static string Play(string lines)
    {
        StringWriter output = new StringWriter();
        Host.Run(new StringReader(lines), output);
        return output.ToString();
    }

    /// <summary>
    /// From the start to 02 MainGame through the menu's Play button.
    /// </summary>
    protected void StartGame(string lines = "")
    {
        Start("wait 4.7\npress LoadingImage.GameIsLoading\nwait 1.1\n" + lines);
        Assert.Equal("02 MainGame", Scene);
    }

    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static int Count<T>() => PlayerLoop.Objects.FindAll(go => go.GetComponent<T>() != null).Count;

    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public void Dispose()
    {
        Console.SetError(standardError);
        if (Directory.Exists(dataPath))
        {
            Directory.Delete(dataPath, true);
        }
    }
}
