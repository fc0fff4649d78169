using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the example does: a save set up with PlayerPrefs, the Home scene built by
/// the example's GameScene, the user's commands and the screen read back.
/// </summary>
public static class Game
{
    /// <summary>
    /// Wipes the save, writes the given keys and values, then starts the game in the Home scene.
    /// </summary>
    public static void New(params object[] keysAndValues)
    {
        Console.SetError(TextWriter.Null);
        foreach (GameObject g in Host.Objects())
            if (g.transform.parent == null)
                UnityEngine.Object.Destroy(g);
        PlayerPrefs.DeleteAll();
        for (int i = 0; i < keysAndValues.Length; i += 2)
        {
            if (keysAndValues[i + 1] is string s)
                PlayerPrefs.SetString((string)keysAndValues[i], s);
            else
                PlayerPrefs.SetInt((string)keysAndValues[i], (int)keysAndValues[i + 1]);
        }
        DayTimeWeek.ifChangeDay_Cat = DayTimeWeek.ifChangeDay_Na = DayTimeWeek.ifChangeDay_LoanDay = DayTimeWeek.ifChangeTime = false;
        DayTimeWeek.changedHours = 0;
        Host.Start();
    }

    public static string Run(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
        return Host.Screen();
    }

    public static int Get(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static GameObject Find(string name)
    {
        return Host.Objects().FindLast(g => g.name == name);
    }

    public static T Find<T>()
    {
        foreach (GameObject g in Host.Objects())
            if (g.GetComponent<T>() is T found && found != null)
                return found;
        return default(T);
    }

    public static bool Shown(string name)
    {
        GameObject g = Find(name);
        return g != null && Host.Shown(g);
    }
}
