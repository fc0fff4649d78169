/*
 * Keeps the in-game clock (day counter, hour, minute and weekday name) in PlayerPrefs, seeds
 * defaults on Start and writes the formatted values to three Text fields every frame. Other code
 * moves the clock forward through SetTime, which carries minutes into hours and hours into a new
 * day, advances the weekday and sets two MoneyProperty flags. Hour and day changes are published
 * through static flags that act as one-shots: the first check after a change returns true and
 * clears the flag. Sleep state and an awake counter are stored here too, and SetIfSleep resets one
 * or the other.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class DayTimeWeek : MonoBehaviour
{
    /// <summary>
    /// Weekday names in order; SetTime advances by index and wraps from the last back to the first,
    /// and InitialTime seeds the first. The Week pref must hold one of these exact strings for the
    /// weekday to advance.
    /// </summary>
    public static string[] Weeks = new string[] { "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };
    /// <summary>
    /// These strings are the persisted PlayerPrefs keys, so renaming one makes InitialTime treat
    /// the saved value as missing and reseed it.
    /// </summary>
    public const string Day = "Day";
    public const string Time_H = "Time_H";
    public const string Time_M = "Time_M";
    public const string Week = "Week";
    public const string IfSleep = "IfSleep";
    public const string NotSleepTime = "NotSleepTime";

    public Text DayText;
    public Text TimeText;
    public Text WeekText;

    /// <summary>
    /// One day-change flag per consumer; ChangeAllIfChangeDay raises all three together and each is
    /// cleared only by its own TimeChangedForDay_ method.
    /// </summary>
    public static bool ifChangeDay_Cat = false;
    public static bool ifChangeDay_Na = false;
    public static bool ifChangeDay_LoanDay = false;
    public static bool ifChangeTime = false;
    /// <summary>
    /// Hours added by the last SetTime, including a carried hour from minutes; waking through
    /// SetIfSleep zeroes it.
    /// </summary>
    public static int changedHours = 0;
    /// <summary>
    /// Hour reached after crossing midnight, read once and cleared by PassedHoursAfter24.
    /// </summary>
    private static int hoursAfter24 = 0;
    void Start()
    {
        InitialTime();

    }

    void Update()
    {
        ShowText();

    }
    /// <summary>
    /// Writes only missing keys, so saved progress survives; a fresh save starts on day 1 at 08:00,
    /// first weekday, awake, with a zero awake counter.
    /// </summary>
    void InitialTime()
    {
        if (!PlayerPrefs.HasKey(Day))
        {
            PlayerPrefs.SetInt(Day, 1);
        }
        if (!PlayerPrefs.HasKey(Time_H))
        {
            PlayerPrefs.SetInt(Time_H, 8);
        }
        if (!PlayerPrefs.HasKey(Time_M))
        {
            PlayerPrefs.SetInt(Time_M, 0);
        }
        if (!PlayerPrefs.HasKey(Week))
        {
            PlayerPrefs.SetString(Week, Weeks[0]);
        }
        if (!PlayerPrefs.HasKey(IfSleep))
        {
            PlayerPrefs.SetInt(IfSleep, 0);
        }
        if (!PlayerPrefs.HasKey(NotSleepTime))
        {
            PlayerPrefs.SetInt(NotSleepTime, 0);
        }
    }
    /// <summary>
    /// Joins the stored ints as "H:M", parses that and reformats with two digits, e.g. hour 8 and
    /// minute 5 give "8:5" and then "08:05".
    /// </summary>
    string ConvertTime()
    {
        string time;
        string ConvertString_H = PlayerPrefs.GetInt(Time_H).ToString();
        string ConvertString_M = PlayerPrefs.GetInt(Time_M).ToString();
        time = Convert.ToDateTime(ConvertString_H + ":" + ConvertString_M).ToString("HH:mm");
        return time;
    }

    void ShowText()
    {
        string showDay = "第" + PlayerPrefs.GetInt(Day).ToString() + "天";
        string showTime = ConvertTime();
        string showWeek = PlayerPrefs.GetString(Week);
        DayText.text = showDay;
        TimeText.text = showTime;
        WeekText.text = showWeek;
    }

    public static int GetTime_H()
    {
        return PlayerPrefs.GetInt(Time_H);
    }
    public static int GetTime_M()
    {
        return PlayerPrefs.GetInt(Time_M);
    }
    public static int GetDay()
    {
        return PlayerPrefs.GetInt(Day);
    }
    public static string GetWeek()
    {
        return PlayerPrefs.GetString(Week);
    }
    public static int GetIfSleep()
    {
        return PlayerPrefs.GetInt(IfSleep);
    }
    /// <summary>
    /// 1 means falling asleep and clears the awake counter; any other value means waking and zeroes
    /// changedHours, so PassedHours reports 0 until the next SetTime.
    /// </summary>
    public static void SetIfSleep(int value)
    {
        //sleep time reset
        if (value == 1)
        {
            SetNotSleepTime(0);
        }
        else //wakw up after sleep;
        {
            changedHours = 0;
        }
        PlayerPrefs.SetInt(IfSleep, value);
    }
    public static int GetNotSleepTime()
    {
        return PlayerPrefs.GetInt(NotSleepTime);
    }
    public static void SetNotSleepTime(int value)
    {
        PlayerPrefs.SetInt(NotSleepTime, value);
    }
    /// <summary>
    /// Adds an offset to the stored time. Example: 22:50 plus (3, 20) gives minutes 70, so 10 with
    /// a carry; hours 26, so 2 on the next day, the weekday advances, hoursAfter24 becomes 2 and
    /// changedHours 4. Each carry is applied once, so results stay in range only while value_M is
    /// below 60 and the summed hours below 48.
    /// </summary>
    public static void SetTime(int value_H, int value_M)
    {
        int afterTime_H = PlayerPrefs.GetInt(Time_H);
        int afterTime_M = PlayerPrefs.GetInt(Time_M);
        int changeTime_H = afterTime_H + value_H;
        int changeTime_M = afterTime_M + value_M;
        int changeDay = PlayerPrefs.GetInt(Day);

        //chang day's check
        changedHours = value_H;
        // A whole added hour or a minute carry both count as an hour change for
        // TimeChangedForHour.
        if (value_H >= 1)
        {
            ifChangeTime = true;
        }
        if (changeTime_M >= 60)
        {
            changeTime_M = changeTime_M - 60;
            changeTime_H = changeTime_H + 1;
            ifChangeTime = true;
            changedHours += 1;
        }
        // Day rollover: the day counter, weekday, rent and caution flags and all day-change flags
        // are updated together here.
        if (changeTime_H >= 24)
        {
            changeTime_H = changeTime_H - 24;
            hoursAfter24 = changeTime_H;//after 24:00 resave time
            MoneyProperty.SetifPayRent(1);
            MoneyProperty.SetifPayCaution(1);
            changeDay = changeDay + 1;
            ChangeAllIfChangeDay();
            PlayerPrefs.SetInt(Day, changeDay);

            string nowWeek = PlayerPrefs.GetString(Week);
            // Finds the current weekday's index and stores the next one, wrapping index 6 to 0;
            // later iterations still compare against the old nowWeek, so only one match is
            // written.
            for (int i = 0; i < Weeks.Length; i++)
            {
                if (nowWeek == Weeks[i])
                {
                    int after = i;
                    after += 1;
                    if (after > Weeks.Length - 1)
                    {
                        after = 0;
                    }
                    PlayerPrefs.SetString(Week, Weeks[after]);
                }
            }
        }
        // Written after the rollover block so the normalized hour and minute are saved in both
        // branches.
        PlayerPrefs.SetInt(Time_H, changeTime_H);
        PlayerPrefs.SetInt(Time_M, changeTime_M);
    }
    /// <summary>
    /// Zero or negative offsets report 0 hours.
    /// </summary>
    public static int PassedHours() //return passed hours
    {
        int hours = 0;
        if (changedHours >= 1)
        {
            hours = changedHours;
        }
        return hours;
    }
    /// <summary>
    /// Read-and-clear; landing exactly on hour 0 after midnight reports 0.
    /// </summary>
    public static int PassedHoursAfter24()
    {
        int hours = 0;
        if (hoursAfter24 >= 1)
        {
            hours = hoursAfter24;
            hoursAfter24 = 0;
        }
        return hours;
    }
    /// <summary>
    /// One-shot shared by every caller: the first call after a change gets true and later calls get
    /// false until the next change.
    /// </summary>
    public static bool TimeChangedForHour()
    {
        if (ifChangeTime)
        {
            ifChangeTime = false;
            return true;
        }
        else
        {
            return false;
        }
    }
    public static bool TimeChangedForDay_Cat()
    {
        if (ifChangeDay_Cat)
        {
            ifChangeDay_Cat = false;
            return true;
        }
        else
        {
            return false;
        }
    }
    public static bool TimeChangedForDay_Na()
    {
        if (ifChangeDay_Na)
        {
            ifChangeDay_Na = false;
            return true;
        }
        else
        {
            return false;
        }
    }
    public static bool TimeChangedForDay_LoanDay()
    {
        if (ifChangeDay_LoanDay)
        {
            ifChangeDay_LoanDay = false;
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Called only from the midnight branch of SetTime.
    /// </summary>
    static void ChangeAllIfChangeDay()
    {
        ifChangeDay_Cat = true;
        ifChangeDay_Na = true;
        ifChangeDay_LoanDay = true;
    }
}
