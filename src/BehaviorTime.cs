/*
 * Stores named integer counters in PlayerPrefs. A missing key reads as 0, so AddTime on a new key
 * stores 1, and Set overwrites without reading.
 */
using UnityEngine;

public class BehaviorTime : MonoBehaviour {

    public const string ShowerTimeForClean = "ShowerTimeForClean";

    public static int Get(string time_Key)
    {
        return PlayerPrefs.GetInt(time_Key);
    }

    public static void AddTime(string time_Key)
    {
        int currentTime = Get(time_Key);
        currentTime += 1;
        PlayerPrefs.SetInt(time_Key, currentTime);
    }

    public static void Set(string time_Key, int value)
    {
        PlayerPrefs.SetInt(time_Key, value);
    }

}
