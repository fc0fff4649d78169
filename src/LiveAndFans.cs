/*
 * Keeps a fan count and a live-show counter in PlayerPrefs and turns them, along with Property's
 * Music and Cham values, into fan gains and a payout. Each frame Update redraws the fan,
 * price-range and ranking labels, then resets the static priceRate from the hour of day. LivePrice
 * and ShowText both read that shared rate, so a payout uses the rate set by the latest frame. Each
 * recorded live lowers the fans that SetFansAmount adds.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;

public class LiveAndFans : MonoBehaviour {
    public const string LiveTimes="LiveTimes" ;
	public const string FansAmount="FansAmount";

	/// <summary>
	/// These bound both the displayed price range and the random rates drawn in LivePrice.
	/// </summary>
	private static float minRate=0.01f;
	private static float maxRate = 0.095f;
    /// <summary>
    /// Static and rewritten every frame by PriceRateForTime; it stays 1 until the first Update
    /// runs.
    /// </summary>
    private static float priceRate=1f;
    private static float liveTimeForFansRateReduce = 0.05f;
    private static float musicRate=0.8f;

    public Text FansAmountText;
    public Text PriceText;
    public Text RankingText;
    // Use this for initialization
    void Start () {
        Initial();
    }

	// Update is called once per frame
	void Update () {
        ShowText();
        PriceRateForTime();

    }

	/// <summary>
	/// Writes 0 only when a key is absent, so saved progress survives restarts.
	/// </summary>
	void Initial(){
		if(!PlayerPrefs.HasKey(LiveTimes)){
			PlayerPrefs.SetInt(LiveTimes, 0);
        }
        if (!PlayerPrefs.HasKey(FansAmount))
        {
            PlayerPrefs.SetInt(FansAmount, 0);
        }
	}


	public static int Get(string key){
		return PlayerPrefs.GetInt(key);
	}

	public static void SetLiveTimes(){
		int value = Get(LiveTimes);
		value += 1;
		PlayerPrefs.SetInt(LiveTimes,value);
	}


	public static void SetFansAmount(){
        float liveTimesRate;
        // Example: 4 lives give 0.2 and a multiplier of 0.8. From 18 lives on, the 0.9 cap leaves
        // a multiplier of 0.1.
        liveTimesRate = Get(LiveTimes) * liveTimeForFansRateReduce;
        if (liveTimesRate >= 0.9f)
        {
            liveTimesRate = 0.9f;
        }
        liveTimesRate = 1f-liveTimesRate;
        int music = Property.Get("Music");
        int cham = Property.Get("Cham");
        // Example: Music 30 and Cham 20 after 4 lives add (int)(50*0.8)=40 fans. The clamp below
        // stops the stored count from going negative.
        int value2 = Get(FansAmount) + (int)((music+cham) * liveTimesRate);
        if (value2 < 0)
        {
            value2 = 0;
        }
        PlayerPrefs.SetInt(FansAmount, value2);
    }

    void ShowText()
    {
        int money;
        int value;
        float minPrice;
        float maxPrice;
        value = Get(FansAmount);
        FansAmountText.text = value.ToString();

        int music;
        int cham;
        music = Property.Get("Music");
        cham = Property.Get("Cham");
        // Music counts at 0.8 and the skill term uses three times the rate. Example with 1000
        // fans, Music 50, Cham 10 and priceRate 1: min is 10+1.5=11.5, shown as 11, and max is
        // 95+14.25=109.25, shown as 109.
        minPrice = (value * minRate + (music * musicRate + cham) * minRate*3) * priceRate;
        maxPrice = (value * maxRate + (music * musicRate + cham) * maxRate*3) * priceRate;
        money = (int)minPrice;
        int maxMoney = (int)maxPrice;
        if (money <= 0)
        {
            money = 0;
        }
        if (maxMoney <= 0)
        {
            maxMoney = 0;
        }
        PriceText.text = money.ToString() + "~" + maxMoney.ToString();

        if (value > 0)
        {
            // Integer division makes the rank inversely proportional to fans: 1000 fans give 500,
            // and 499 or fewer exceed 1000 and show as 1000+. The else branch avoids dividing by
            // zero.
            int ranking = 500000 / value;
            if (ranking > 1000)
            {
                RankingText.text = "排名：1000+";
            }
            else
            {
                RankingText.text = "排名：" + ranking;
            }
        }else
        {
            RankingText.text = "排名：1000+";
        }
    }

    public static int LivePrice()
    {
        // The two rates are rolled independently within the same bounds ShowText uses. For
        // non-negative inputs, the payout therefore falls inside the displayed range.
        float fansRate = UnityEngine.Random.Range(minRate, maxRate);
        float skillRate = UnityEngine.Random.Range(minRate, maxRate)*3;
        int fans = Get(FansAmount);
        int price;
        int music;
        int cham;
        music = Property.Get("Music");
        cham = Property.Get("Cham");
        price = (int)((fans * fansRate + (music*musicRate + cham) * skillRate)*priceRate);
        if (price < 0)
        {
            price = 0;
        }
        return price;

    }
    void PriceRateForTime()
    {
        // Hours 18–23 pay full rate, 12–17 pay 0.8, 6–11 pay 0.5 and 0–5 pay 0.3. An hour outside
        // 0–23 keeps the previous rate.
        int nowHour = DayTimeWeek.GetTime_H();
        if (nowHour>=18&&nowHour<24)
        {
            priceRate = 1;
        }
        else if (nowHour>=12&&nowHour<18)
        {
            priceRate = 0.8f;
        }
        else if (nowHour >= 6 && nowHour < 12)
        {
            priceRate = 0.5f;
        }
        else if (nowHour >= 00 && nowHour < 6)
        {
            priceRate = 0.3f;
        }
        print(priceRate);
    }
}
