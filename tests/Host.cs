using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a clean engine (no objects, empty preferences, timeScale 1) and drives
/// the example's scenes with its commands, reading what a player would see.
/// </summary>
public abstract class Host : IDisposable
{
    readonly StringWriter console = new StringWriter();
    readonly TextWriter standardOutput = Console.Out;

    protected Host()
    {
        Engine.Reset();
        Console.SetOut(console);
    }

    public void Dispose()
    {
        Console.SetOut(standardOutput);
    }

    protected string Output
    {
        get { return console.ToString(); }
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static int Coins
    {
        get { return PlayerPrefs.GetInt("Coins"); }
    }

    protected static T Script<T>() where T : MonoBehaviour
    {
        return (T)Engine.Behaviours().Find(b => b is T);
    }

    protected static string Objective(GameManager game)
    {
        return game.transform.Find("_gameObjectives").GetComponent<Text>().text;
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    /// <summary>Boots to the menu as a player does, then runs the commands.</summary>
    protected static MenuManager Menu(params string[] commands)
    {
        Program.Open("Boot");
        Run("wait 5.1");
        Run(commands);
        return Script<MenuManager>();
    }

    /// <summary>Picks the mode and level in the menu (after the commands) and waits for the level to load.</summary>
    protected static GameManager Play(int mode, int level, params string[] commands)
    {
        Menu(commands);
        Run("click MenuManager.ModeBtns " + mode);
        if (mode != 6)
        {
            Run("click MenuManager.levelBtns " + level);
        }
        Run("wait 0.05");
        return Script<GameManager>();
    }
}
