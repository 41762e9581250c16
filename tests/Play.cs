// Each test plays a fresh game through host/'s scenes and commands, and reads back what a player would see.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Game.NewGame();
    }

    protected string Printed => output.ToString();
    protected int Count(string line) => Printed.Split('\n').Count(l => l.TrimEnd() == line);
    protected static string Scene => Engine.sceneName;

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Game.Do(command);
    }

    /// <summary>Loads a scene the way a script does and lets it open.</summary>
    protected static void Go(string scene)
    {
        Application.LoadLevel(scene);
        Do("wait 0.02");
    }

    /// <summary>From the splash to the main menu, where the ad manager starts.</summary>
    protected static void ToMenu() => Do("wait 4.1");

    /// <summary>As startLevel does: the level is set, then the loading scene opens gamePlay.</summary>
    protected static void StartLevel(int level, bool menuFirst = true)
    {
        if (menuFirst) ToMenu();
        PlayerPositionManager.currentLevel = level;
        Go("loading");
        Do("wait 0.3");
        Assert.Equal("gamePlay", Scene);
    }

    protected static GameObject Get(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);
    protected static bool Active(string name) => Get(name).activeInHierarchy;
    protected static string TextOf(string name) => Get(name).GetComponent<Text>().text;
    protected static bool Interactable(string name) => Get(name).GetComponent<Button>().interactable;
    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static void Ram(string enemy, int times = 7)
    {
        for (int i = 0; i < times; i++) Do("hit limo " + enemy);
    }

    protected static float SignedY(GameObject g)
    {
        float y = g.transform.rotation.eulerAngles.y;
        return y > 180f ? y - 360f : y;
    }
}
