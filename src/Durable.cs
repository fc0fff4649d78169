/*
 * Stores item durability counts in PlayerPrefs under fixed keys, seeding defaults for missing ones
 * on Start, and each instance shows one key's value behind a label every frame. Static helpers
 * take one point away, add an amount, and test for depletion, showing a caution message through
 * CautionCanvas when a value is zero or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class Durable : MonoBehaviour
{
    public Text DurableText;
    /// <summary>
    /// Inspector settings: durableText is the label prefix and durableKey picks which of the keys
    /// below this instance displays.
    /// </summary>
    public string durableText;
    public string durableKey;

    public const string FoodDurable = "FoodDurable";
    public const string BedDurable = "BedDurable";
    public const string MobileDurable = "MobileDurable";
    public const string ComputerDurable = "ComputerDurable";
    public const string CatFoodDurable = "CatFoodDurable";
    public const string WineDurable = "WineDurable";
    public const string GuitarDurable = "GuitarDurable";
    public const string ShowerDurable = "ShowerDurable";
    public const string ToothPasteDurable = "ToothPasteDurable";
    public const string DumbbellDurable = "DumbbellDurable";
    public const string TreadmillDurable = "TreadmillDurable";
    public const string ComicBookDurable = "ComicBookDurable";
    public const string MusicBookDurable = "MusicBookDurable";
    public const string CodingBookDurable = "CodingBookDurable";
    public const string BasketBallDurable = "BasketBallDurable";
    void Start()
    {
        InitialKey();
    }

    /// <summary>
    /// Every instance seeds all keys, which is harmless since only missing keys are written;
    /// starting values differ per item, e.g. food 1, bed 110.
    /// </summary>
    void InitialKey()
    {
        if (!PlayerPrefs.HasKey(FoodDurable))
        {
            PlayerPrefs.SetInt(FoodDurable, 1);
        }
        if (!PlayerPrefs.HasKey(BedDurable))
        {
            PlayerPrefs.SetInt(BedDurable, 110);
        }
        if (!PlayerPrefs.HasKey(MobileDurable))
        {
            PlayerPrefs.SetInt(MobileDurable, 60);
        }
        if (!PlayerPrefs.HasKey(ComputerDurable))
        {
            PlayerPrefs.SetInt(ComputerDurable, 100);
        }
        if (!PlayerPrefs.HasKey(CatFoodDurable))
        {
            PlayerPrefs.SetInt(CatFoodDurable, 5);
        }
        if (!PlayerPrefs.HasKey(WineDurable))
        {
            PlayerPrefs.SetInt(WineDurable, 3);
        }
        if (!PlayerPrefs.HasKey(GuitarDurable))
        {
            PlayerPrefs.SetInt(GuitarDurable, 60);
        }
        if (!PlayerPrefs.HasKey(ShowerDurable))
        {
            PlayerPrefs.SetInt(ShowerDurable, 20);
        }
        if (!PlayerPrefs.HasKey(ToothPasteDurable))
        {
            PlayerPrefs.SetInt(ToothPasteDurable, 20);
        }
        if (!PlayerPrefs.HasKey(DumbbellDurable))
        {
            PlayerPrefs.SetInt(DumbbellDurable, 90);
        }
        if (!PlayerPrefs.HasKey(TreadmillDurable))
        {
            PlayerPrefs.SetInt(TreadmillDurable, 90);
        }
        if (!PlayerPrefs.HasKey(ComicBookDurable))
        {
            PlayerPrefs.SetInt(ComicBookDurable, 20);
        }
        if (!PlayerPrefs.HasKey(MusicBookDurable))
        {
            PlayerPrefs.SetInt(MusicBookDurable, 25);
        }
        if (!PlayerPrefs.HasKey(CodingBookDurable))
        {
            PlayerPrefs.SetInt(CodingBookDurable, 25);
        }
        if (!PlayerPrefs.HasKey(BasketBallDurable))
        {
            PlayerPrefs.SetInt(BasketBallDurable, 40);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Reads the pref each frame, so changes made through the static helpers show up
        // immediately.
        DurableText.text = durableText + PlayerPrefs.GetInt(durableKey).ToString();
    }

    /// <summary>
    /// No lower bound, so repeated calls drive the value below zero; IfHaveDurable treats zero and
    /// below as used up.
    /// </summary>
    public static void SetDurableReduce(string key)
    {
        int value_now = PlayerPrefs.GetInt(key);
        PlayerPrefs.SetInt(key, (value_now - 1));
    }
    /// <summary>
    /// Adds value_after to the current count; a negative amount lowers it.
    /// </summary>
    public static void SetDuraleAdd(string key, int value_after)
    {
        int value_now = PlayerPrefs.GetInt(key);
        PlayerPrefs.SetInt(key, (value_now + value_after));
    }
    //耐久不足
    public static bool IfHaveDurable(string key, GameObject Caution)
    {
        if (PlayerPrefs.GetInt(key) <= 0)
        {
            CautionCanvas.ShowCaution(Caution, "耐久不足！请去超市购买！");
            return true;
        }
        else
        {
            return false;
        }
    }
}
