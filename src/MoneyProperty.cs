/*
 * Keeps the player's money, rent, rent rise percentage and two one-shot flags in PlayerPrefs. Each
 * frame Update shows the money (animated after a change), rent and rise rate. It also charges rent
 * and raises it every 30th day, posts a reminder on day 25 of each cycle, and derives the rise
 * rate from Feeling_Renter. The flags stop those per-frame checks from repeating on the same day.
 * This class only clears them; re-arming happens through the public setters.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;


public class MoneyProperty : MonoBehaviour {
    public const string Money = "Money";
    public const string Rent = "Rent";
    public const string ifPayRent = "ifPayRent";
    public const string ifPayCaution = "ifPayCaution";
    public const string RentIncreaseRate = "RentIncreaseRate";//房租每周期上涨的比率


    public Text MoneyText;
    public Text RentText;
    public Text RentRateText;

    /// <summary>
    /// MoneyBefore is the amount drawn on screen and MoneyAfter the target. MoneyScroll moves the
    /// first toward the second while ifChange is true.
    /// </summary>
    private float MoneyBefore;
    private float MoneyAfter;

    private bool ifChange;//金钱是否产生变化

    public GameObject Caution;
    // Use this for initialization
    void Start () {
        InitialMoney();//初始化金钱
        MoneyBefore = GetMoney();
        MoneyAfter = MoneyBefore;
    }
	
	// Update is called once per frame
	void Update () {
        ShowText();
        PayAndChangeRent();
        PayCaution();
        RenterFeelingForRate();//房东对房租上涨率的影响
    }

    void InitialMoney()
    {
        // A fresh save starts with 500 money, rent 3000, both flags armed and a 20 percent rise.
        if(!PlayerPrefs.HasKey(Money)) { PlayerPrefs.SetInt(Money, 500); }
        if (!PlayerPrefs.HasKey(Rent)) {PlayerPrefs.SetInt(Rent,3000); }
        if (!PlayerPrefs.HasKey(ifPayRent)) { PlayerPrefs.SetInt(ifPayRent, 1); }
        if (!PlayerPrefs.HasKey(ifPayCaution)) { PlayerPrefs.SetInt(ifPayCaution, 1); }
        if (!PlayerPrefs.HasKey(RentIncreaseRate)) { PlayerPrefs.SetInt(RentIncreaseRate, 20); }
    }

    void ShowText()
    {
        string m = "￥" + GetMoney().ToString();
        string r = "房租" + GetRent();
        string increRate = "+"+GetRentIncreaseRate()+"%";
        if (ifChange) { MoneyScroll();  }//滚动数字
        else { MoneyText.text = m;}//金钱显示
        RentText.text = r;//房租显示
        RentRateText.text = increRate;//上涨比例
    }

    public static int GetMoney()
    {
        return PlayerPrefs.GetInt(Money);
    }


    public static int GetRentIncreaseRate()
    {
        return PlayerPrefs.GetInt(RentIncreaseRate);
    }
    public static void SetRentIncreaseRate(int value)
    {
        PlayerPrefs.SetInt(RentIncreaseRate, value);
    }

    public static int GetRent()
    {
        return PlayerPrefs.GetInt(Rent);
    }
    public static void SetRent(int value)
    {
        PlayerPrefs.SetInt(Rent, value);
    }

    public static int GetifPayRent()
    {
        return PlayerPrefs.GetInt(ifPayRent);
    }
    public static void SetifPayRent(int value)
    {
        PlayerPrefs.SetInt(ifPayRent,value);
    }

    public static int GetifPayCaution()
    {
        return PlayerPrefs.GetInt(ifPayCaution);
    }
    public static void SetifPayCaution(int value)
    {
        PlayerPrefs.SetInt(ifPayCaution, value);
    }

    /// <summary>
    /// Takes a signed change, not a new total. Going below zero stores GameOver as 1 but still
    /// saves the negative balance. Setting ifChange makes ShowText animate from the old value to
    /// the new one.
    /// </summary>
    public void SetMoney(int money)
    {
        int oldMoney = GetMoney();
        int newMoney = oldMoney+money;
        MoneyBefore = oldMoney;
        MoneyAfter = newMoney;
        ifChange = true;
        if (newMoney < 0) { print("GameOver");PlayerPrefs.SetInt("GameOver", 1); }
        PlayerPrefs.SetInt(Money, newMoney);
        print("MoneyAfter" + MoneyAfter);

    }

    void MoneyScroll()
    {
        // Each frame closes a deltaTime*2 fraction of the gap, so the count slows near the target
        // and snaps to it within half a unit.
        MoneyBefore = Mathf.Lerp(MoneyBefore,MoneyAfter,Time.deltaTime*2);
        if(Math.Abs(MoneyBefore - MoneyAfter)<0.5f)
        {
            MoneyBefore = MoneyAfter;
            ifChange = false;
        }
        MoneyText.text = "￥"+((int)MoneyBefore).ToString();

    }

    void PayAndChangeRent()
    {
        int day = DayTimeWeek.GetDay();
        int rent;
        int increRate;
        float increRateValue;
        rent = GetRent();
        increRate = GetRentIncreaseRate();
        increRateValue = increRate / 100f;
        print("上涨了"+increRateValue);
        // Fires on days 30, 60 and so on while ifPayRent is 1. It charges the rent, shows the rise
        // notice 2 seconds later, then raises the rent, e.g. 3000 at 20% becomes 3600. Clearing
        // the flag keeps it from firing on every frame of that day.
        if (day % 30 == 0 && day > 0 && GetifPayRent() == 1) { SetMoney(-rent); StartCoroutine(WaitCaution(2,"房租上涨了"+increRate+"%!")); rent = (int)(rent * (1 + increRateValue));print(rent);SetRent(rent); SetifPayRent(0); }//每30天支付房租，并且进行房租上涨（只执行一次）
    }

    void PayCaution()
    {
        int day = DayTimeWeek.GetDay();
        // Matches days 25, 55 and so on. The notice appears 3 seconds later, and clearing the flag
        // stops it from repeating within the day.
        if (day % 30 == 25&&GetifPayCaution()==1) { StartCoroutine(WaitCaution(3, "马上要付房租了！")); SetifPayCaution(0); }//提示需要支付房租（在30天的第二十五天）
    }

    IEnumerator WaitCaution(int wait,string cautionText)
    {
        yield return new WaitForSeconds(wait);
        CautionCanvas.ShowCaution(Caution,cautionText);
    }

    void RenterFeelingForRate()//房东对租金上涨比例的影响
    {
        // Bands: below 10 gives 20%, 10–29 gives 18, 30–49 gives 16, 50–69 gives 13, 70–89 gives
        // 9, and 90 or more gives 5. A negative value matches no band and keeps the old rate. Any
        // other value rewrites the rate every frame.
        int feelingR = Feeling.Get("Feeling_Renter");
        if (feelingR >= 0 && feelingR < 10)
        {
            SetRentIncreaseRate(20);
        }
        if (feelingR >= 10 && feelingR < 30)
        {
            SetRentIncreaseRate(18);
        }
        if(feelingR>=30&&feelingR < 50)
        {
            SetRentIncreaseRate(16);
        }
        if (feelingR >= 50 && feelingR < 70)
        {
            SetRentIncreaseRate(13);
        }
        if (feelingR >= 70 && feelingR < 90)
        {
            SetRentIncreaseRate(9);
        }
        if (feelingR >= 90 )
        {
            SetRentIncreaseRate(5);
        }
    }
    void Test()
    {
        PlayerPrefs.SetInt(Money,20);
        PlayerPrefs.SetInt("Feeling_Mother",35);
    }
}
