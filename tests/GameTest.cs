using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a new player's clean state, with the console captured, and drives the
/// example's commands.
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

    protected string Output
    {
        get { return mOutput.ToString(); }
    }

    protected void Run(params string[] commands)
    {
        Array.ForEach(commands, Program.Command);
    }
}
