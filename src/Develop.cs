/*
 * Runs the game-development loop: a per-step ability, progress toward 100, a count of finished
 * games and a sale price, all kept in PlayerPrefs. Every frame it rebuilds ability as 5 plus
 * bonuses from intelligence and a feeling value, shows ability and progress, and swaps the develop
 * and publish buttons. SetProgress adds ability to progress; once progress reaches 100 the publish
 * button appears and intelligence is snapshot once for SoldMoneyAll, which prices a sale.
 * SetProgressToZero restarts the cycle.
 */
using UnityEngine;
using UnityEngine.UI;

public class Develop : MonoBehaviour
{

    public const string DevelopAbility = "DevelopAbility";
    public const string SoldMoney = "SoldMoney";
    public const string DevelopProGress = "DevelopProGress";
    public const string DevelopedGameAmount = "DevelopedGameAmount";
    public const string IntelligenceForPublish = "IntelligenceForPublish";
    public const string IfRecordIntelligence = "IfRecordIntelligence";
    public Text DevelopAbilityText;
    public Text DevelopProGressText;

    public GameObject DevelopBtn;
    public GameObject PublishBtn;

    void Start()
    {
        Initial();

    }

    // Update is called once per frame
    void Update()
    {
        ShowText();
        Progress();
        SetAbility();
    }

    /// <summary>
    /// Seeds only missing keys: ability 5, base sale 800, and the intelligence snapshot armed.
    /// </summary>
    void Initial()
    {
        if (!PlayerPrefs.HasKey(DevelopAbility))
        {
            PlayerPrefs.SetInt(DevelopAbility, 5);
        }
        if (!PlayerPrefs.HasKey(SoldMoney))
        {
            PlayerPrefs.SetInt(SoldMoney, 800);
        }
        if (!PlayerPrefs.HasKey(DevelopProGress))
        {
            PlayerPrefs.SetInt(DevelopProGress, 0);
        }
        if (!PlayerPrefs.HasKey(DevelopedGameAmount))
        {
            PlayerPrefs.SetInt(DevelopedGameAmount, 0);
        }
        if (!PlayerPrefs.HasKey(IntelligenceForPublish))
        {
            PlayerPrefs.SetInt(IntelligenceForPublish, 0);
        }
        if (!PlayerPrefs.HasKey(IfRecordIntelligence))
        {
            PlayerPrefs.SetInt(IfRecordIntelligence, 1);
        }
    }

    //--------------------------------------------------//
    //-----static-------------------------------------//
    //-------------------------------------------------//
    public static void SetGameAmount()
    {
        int amount = Get(DevelopedGameAmount);//当前游戏研发数量
        amount = amount + 1;
        PlayerPrefs.SetInt(DevelopedGameAmount, amount);
    }
    /// <summary>
    /// Overwrites stored ability every frame with 5 plus two bonuses of 0 to 5 each, so it stays
    /// within 5 to 15 and any other write to DevelopAbility is replaced next frame.
    /// </summary>
    void SetAbility()//加上当前属性所加成的部分;
    {
        int intelligence_value = IntelligenceForDevelop();
        int aSong_value = ASongForDevelop();
        PlayerPrefs.SetInt(DevelopAbility, (5 + intelligence_value + aSong_value));
    }
    /// <summary>
    /// Adds current ability to progress without a cap, e.g. ability 7 on 95 gives 102; Progress
    /// treats anything from 100 up as finished.
    /// </summary>
    public static void SetProgress()
    {
        int ability = Get(DevelopAbility);
        int bf_prograss = Get(DevelopProGress);
        PlayerPrefs.SetInt(DevelopProGress, ability + bf_prograss);
    }
    //进度清零
    public static void SetProgressToZero()
    {
        PlayerPrefs.SetInt(DevelopProGress, 0);
    }

    /// <summary>
    /// Thin PlayerPrefs wrappers; Get returns 0 for a key that was never set.
    /// </summary>
    public static int Get(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
    public static void Set(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
    //------------------------------//
    int IntelligenceForDevelop()
    {
        int value = Property.Get("Itelligence");
        if (value >= 50 && value < 100)
        {
            return 1;
        }
        else if (value >= 100 && value < 175)
        {
            return 2;
        }
        else if (value >= 175 && value < 250)
        {
            return 3;
        }
        else if (value >= 250 && value < 350)
        {
            return 4;
        }
        else if (value >= 350)
        {
            return 5;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Each 10 points from 50 adds one, capped at 5, e.g. 73 gives 3.
    /// </summary>
    int ASongForDevelop()
    {
        int value = Feeling.Get("Feeling_ASong");
        if (value >= 50 && value < 60)
        {
            return 1;
        }
        else if (value >= 60 && value < 70)
        {
            return 2;
        }
        else if (value >= 70 && value < 80)
        {
            return 3;
        }
        else if (value >= 80 && value < 90)
        {
            return 4;
        }
        else if (value >= 90)
        {
            return 5;
        }
        else
        {
            return 0;
        }
    }

    //-------------Change value-------------------//
    void ShowText()
    {
        int ability = Get(DevelopAbility);
        int prograss = Get(DevelopProGress);
        DevelopAbilityText.text = "+" + ability + "%";
        DevelopProGressText.text = prograss + "%";
    }

    //研发按钮进度
    void Progress()
    {
        if (Get(DevelopProGress) >= 100)
        {
            DevelopBtn.SetActive(false);
            PublishBtn.SetActive(true);
            if (Get(IfRecordIntelligence) == 1)
            {
                Set(IntelligenceForPublish, Get("Itelligence"));
                Set(IfRecordIntelligence, 0);
            }
        }
        else
        {
            DevelopBtn.SetActive(true);
            PublishBtn.SetActive(false);
            Set(IfRecordIntelligence, 1);
        }
    }



    //出售计算
    public static int SoldMoneyAll()//当前的游戏聪明值的倍率加成
    {
        int BFIntelligenceForPublish = Get(IntelligenceForPublish);
        print(BFIntelligenceForPublish);
        float intelRate = Feeling.GameSoldMoneyRate();
        int baseMoney = Get(SoldMoney);
        float randomRate = UnityEngine.Random.Range(0.8f, 1.2f);
        int money = (int)((baseMoney + BFIntelligenceForPublish) * intelRate * randomRate);
        return money;
    }

}
