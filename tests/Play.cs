using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's game from a clean world, with the saved values a test gives, and catches
/// what it prints.
/// </summary>
public static class Play
{
    public static StringWriter Output;

    public static void Start(params (string Key, int Value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach (var pref in prefs)
        {
            PlayerPrefs.SetInt(pref.Key, pref.Value);
        }
        Output = new StringWriter();
        Console.SetOut(Output);
        Host.Start();
    }

    /// <summary>
    /// From the menu through the map and the shop to the stage of the saved level.
    /// </summary>
    public static void Stage(int level, params string[] shop)
    {
        Start(("level", level), ("NumRiu", 1), ("NumBoomerang", 1), ("NumNormalDinosaurs", 1), ("NumFireDinosaurs", 1), ("NumSandDinosaurs", 1));
        Do("click Start", "click Continue", "click Play");
        Do(shop);
        Do("click Play");
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Execute(command);
        }
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string Scene
    {
        get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
    }
}
