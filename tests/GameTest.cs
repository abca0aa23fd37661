using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from clean settings and reads what the game prints.</summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        StaticVariables.settingButton = false;
        Time.timeScale = 1;
    }

    protected string Printed { get { return output.ToString(); } }

    protected int Count(string text) { return Regex.Matches(Printed, Regex.Escape(text)).Count; }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    protected static bool Active(string name) { return GameObject.Find(name) != null; }

    protected static string Scene { get { return Application.loadedLevelName; } }

    /// <summary>Moves the leopard onto the animal and waits until play has resumed.</summary>
    protected static void Catch(string animal)
    {
        Host.Move("Leopard", Find(animal).transform.position);
        Host.Run(2.3f);
    }
}
