/*
 * Keeps a per-character affection score in PlayerPrefs under each Feeling_* key and shows one of
 * them as text. Start creates any missing key with 0. Update writes the score selected by
 * Feeling_Person's tag into this object's Text every frame. The static Get and Set let other
 * scripts read and change scores without an instance; Set adds a delta and clamps the result to
 * 0–100. GameSoldMoneyRate turns the publisher score into a sale multiplier.
 */
using UnityEngine;
using UnityEngine.UI;

public class Feeling : MonoBehaviour {

    public const string Feeling_Mother = "Feeling_Mother";
    public const string Feeling_Publisher = "Feeling_Publisher";
    public const string Feeling_Renter = "Feeling_Renter";
    public const string Feeling_Cat = "Feeling_Cat";
    public const string Feeling_ASong = "Feeling_ASong";
    public const string Feeling_AMei = "Feeling_AMei";
    public const string Feeling_Na = "Feeling_Na";
    public const string Feeling_DaSao = "Feeling_DaSao";
    public GameObject Feeling_Person;

    // Use this for initialization
    void Start () {
        Initial();
    }
	
	// Update is called once per frame
	void Update () {
        ShowText();
    }
    
    void ShowText()
    {
        int feeling_value = 0;
        // A tag outside these eight cases leaves the value at 0, so such an object displays 0.
        switch(Feeling_Person.tag)
        {
            case "Mother": feeling_value = Get(Feeling_Mother); break;
            case "Publisher": feeling_value = Get(Feeling_Publisher); break;
            case "Renter": feeling_value = Get(Feeling_Renter); break;
            case "Cat": feeling_value = Get(Feeling_Cat); break;
            case "ASong": feeling_value = Get(Feeling_ASong); break;
            case "AMei": feeling_value = Get(Feeling_AMei); break;
            case "Na": feeling_value = Get(Feeling_Na); break;
            case "DaSao": feeling_value = Get(Feeling_DaSao); break;
        }
        GetComponent<Text>().text = feeling_value.ToString();
    }

    /// <summary>
    /// Only missing keys are written, so saved scores survive a restart.
    /// </summary>
    void Initial() {
        if (!PlayerPrefs.HasKey(Feeling_Mother))
        {
            PlayerPrefs.SetInt(Feeling_Mother, 0);
        }
        if (!PlayerPrefs.HasKey(Feeling_Publisher))
        {
            PlayerPrefs.SetInt(Feeling_Publisher, 0);
        }
        if (!PlayerPrefs.HasKey(Feeling_Renter))
        {
            PlayerPrefs.SetInt(Feeling_Renter, 0);
        }
        if (!PlayerPrefs.HasKey(Feeling_Cat))
        {
            PlayerPrefs.SetInt(Feeling_Cat, 0);
        }
        if (!PlayerPrefs.HasKey(Feeling_ASong))
        {
            PlayerPrefs.SetInt(Feeling_ASong, 0);
        }
        if (!PlayerPrefs.HasKey(Feeling_AMei))
        {
            PlayerPrefs.SetInt(Feeling_AMei, 0);
        }
        if (!PlayerPrefs.HasKey(Feeling_Na))
        {
            PlayerPrefs.SetInt(Feeling_Na, 0);
        }
        if (!PlayerPrefs.HasKey(Feeling_DaSao))
        {
            PlayerPrefs.SetInt(Feeling_DaSao, 0);
        }
    }

    public static int Get(string feeling_key)
    {
        return PlayerPrefs.GetInt(feeling_key);
    }

    /// <summary>
    /// Adds the delta and clamps the result: 98 + 5 stores 100, and 3 - 5 stores 0.
    /// </summary>
    public static void Set(string feeling_key,int feeling_value)
    {
        int value = Get(feeling_key);
        int value2 = value + feeling_value;
        if(value2 <= 0)
        {
            value2 = 0;
        }
        else if(value2 >= 100)
        {
            value2 = 100;
        }
        PlayerPrefs.SetInt(feeling_key, value2);
    }

    /// <summary>
    /// The publisher score maps to bands. 50 or below gives 1, 51–60 gives 1.1, and each further
    /// ten points adds 0.1 up to 1.4 for 81–90. 91–99 gives 1.5, and exactly 100 gives 1.8. For
    /// example, 75 yields 1.3.
    /// </summary>
    public static float GameSoldMoneyRate()
    {
        int PublisherFeeling = Get(Feeling_Publisher);
        float result = 1;
        if (PublisherFeeling > 50 && PublisherFeeling <= 60)
        {
            result = 1.1f;
        }
        else if (PublisherFeeling > 60 && PublisherFeeling <= 70)
        {
            result = 1.2f;
        }
        else if (PublisherFeeling > 70 && PublisherFeeling <= 80)
        {
            result = 1.3f;
        }
        else if (PublisherFeeling > 80 && PublisherFeeling <= 90)
        {
            result = 1.4f;
        }
        else if (PublisherFeeling > 90 && PublisherFeeling < 100)
        {
            result = 1.5f;
        }
        else if(PublisherFeeling == 100)
        {
            result = 1.8f;
        }
        else
        {
            result = 1;
        }

        return result;
    }

}
