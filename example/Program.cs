using System;
using UnityEngine;

/// <summary>
/// Starts the game at MainMenu and takes the host's commands, one a line, until the input ends;
/// then saves PlayerPrefs, as Unity does on quit.
/// </summary>
public class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Host.Execute(line);
        }
        PlayerPrefs.Save();
    }
}
