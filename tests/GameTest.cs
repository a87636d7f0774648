using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a new player's clean state, with the console captured, and drives the
/// example's scenes by its commands.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter mOutput = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        GameData.GameRunning = false;
        Time.timeScale = 1;
        AudioListener.pause = false;
        Console.SetOut(mOutput);
    }

    /// <summary>
    /// What the game printed since the last call.
    /// </summary>
    protected string Printed()
    {
        string printed = mOutput.ToString();
        mOutput.GetStringBuilder().Clear();
        return printed;
    }

    protected static void Run(params string[] commands)
    {
        Array.ForEach(commands, Program.Command);
    }

    /// <summary>
    /// Starts the example and plays level 1 with robot 1.
    /// </summary>
    protected static void StartFight()
    {
        Program.Start(false);
        Run("tap Play", "tap Fight", "tap Level 1", "tap Preview 1");
    }

    protected static GameObject Find(string name)
    {
        return Engine.mObjects.Find(gameObject => gameObject.name == name);
    }

    protected static bool Shown(string name)
    {
        return Find(name).activeInHierarchy;
    }

    protected static string TextOf(string name)
    {
        return Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }
}
