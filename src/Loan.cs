/*
 * Tracks one loan in PlayerPrefs: its amount, days left, daily interest percent and an active
 * flag. Each frame Update redraws the loan labels and swaps the open/active buttons. Then, if the
 * loan is active and DayTimeWeek reports a new loan day, it compounds interest and counts down the
 * days. Last, it lets Feeling_DaSao lower the rate. Once the days run out, the unpaid-loan event
 * panel opens. SetNoLoan clears the loan state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class Loan : MonoBehaviour {
    public const string LoanValue = "LoanValue";//贷款金额
    public const string LoanTime = "LoanTime";//贷款时间
    public const string IfLoaning = "IfLoaning";//是否正在贷款中
    public const string LoanInterest = "LoanInterest";//每日贷款利息（%）
    public const string CanLoanOrNot = "CanLoanOrNot";//玩家是否满足贷款条件

    public Text LoanValueText;
    public Text LoanInterestText;
    public Text LoanTimeText;
    public Text LoanInterestTextInOpenBtn;

    /// <summary>
    /// New or reset loans start with 30 days and 4 percent daily interest.
    /// </summary>
    public const int maxLoanTime = 30;
    public const int maxLoanInterest = 4;
    public const int isLoaning = 1;//贷款时状态为1
    public const int notLoaning =0;

    public GameObject LoanBG;
    public Text LoanBGText;
    public GameObject OpenLoanBtn;
    public GameObject LoaningBtn;

    public Transform NotRepayEvent;

    // Use this for initialization
    void Start () {
        InitialPlayerPrefs();//初始化玩家偏好
    }

    void InitialPlayerPrefs()
    {
        if (!PlayerPrefs.HasKey(LoanValue)) { PlayerPrefs.SetInt(LoanValue,0); }//贷款数量
        if (!PlayerPrefs.HasKey(LoanTime)) { PlayerPrefs.SetInt(LoanTime, maxLoanTime); }//贷款天数，最高30天
        if (!PlayerPrefs.HasKey(IfLoaning)) { PlayerPrefs.SetInt(IfLoaning, notLoaning); }//贷款状态
        if (!PlayerPrefs.HasKey(LoanInterest)) { PlayerPrefs.SetInt(LoanInterest,maxLoanInterest); }//贷款利息
        if (!PlayerPrefs.HasKey(CanLoanOrNot)) { PlayerPrefs.SetInt(CanLoanOrNot, 0); }//满足贷款条件
    }
	
	// Update is called once per frame
	void Update () {
        ShowText();
        ShowBtn();
        LoanTimeRemaining();//贷款还款倒计时
        DaSaoForInterest();//大沙可以影响贷款利率
    }
    public static int Get(string Key)
    {//默认返回的数值
        return PlayerPrefs.GetInt(Key);
    }
    /// <summary>
    /// For LoanTime, LoanValue and LoanInterest the value is added to the stored number; for
    /// IfLoaning it replaces it. Any other key, CanLoanOrNot included, is written as 0. Example:
    /// Set(LoanTime, -1) on 30 stores 29.
    /// </summary>
    public static void Set(string Key, int value)
    {
        int current = Get(Key);//值
        int value2 = 0;
        if(Key == LoanTime || Key == LoanValue || Key == LoanInterest)
        {
            value2 = current+value;
        }
        else if(Key==IfLoaning)
        {
            value2 = value;
        }
        PlayerPrefs.SetInt(Key, value2);
    }

    public static void SetNoLoan()//不在贷款状态时，将相关数值设为0
    {
        // LoanInterest is left as it is, so a rate lowered by DaSaoForInterest carries over to the
        // next loan.
        PlayerPrefs.SetInt(IfLoaning,notLoaning);//未在贷款中
        PlayerPrefs.SetInt(LoanValue, 0);//贷款金额为0
        PlayerPrefs.SetInt(LoanTime, maxLoanTime);//贷款时间为30天
    }


    void ShowText()
    {
        if (Get(IfLoaning) == isLoaning)
        {
            if (LoanValueText) { LoanValueText.text = "￥" + Get(LoanValue).ToString(); }
            if (LoanInterestText) { LoanInterestText.text = "当前日息：" + Get(LoanInterest)+"%"; }
            if (LoanTimeText) { LoanTimeText.text = "倒计时："+Get(LoanTime) + "天"; }
            // The text fields are null-checked, but LoanBG and LoanBGText are used directly, so
            // both must be assigned.
            LoanBG.SetActive(true);
            LoanBGText.text = "贷款金额：<color=#EC5E5EFF>￥" + Get(LoanValue).ToString() + "</color>\n剩余：<color=#ECC253FF>"+Get(LoanTime)+"天</color>";
        }
        else
        {
            if (LoanInterestTextInOpenBtn) { LoanInterestTextInOpenBtn.text = "当前日息：" + Get(LoanInterest) + "%"; }
            LoanBG.SetActive(false);
        }

    }

    void ShowBtn()
    {
        if (Get(IfLoaning) == isLoaning)
        {
            if(LoaningBtn) { LoaningBtn.SetActive(true); }
            if (OpenLoanBtn) { OpenLoanBtn.SetActive(false); }
        }
        else
        {
            if (LoaningBtn) { LoaningBtn.SetActive(false); }
            if (OpenLoanBtn) { OpenLoanBtn.SetActive(true); }
        }

    }

    void LoanTimeRemaining()//贷款还款倒计时
    {
        if (Get(IfLoaning) == isLoaning && DayTimeWeek.TimeChangedForDay_LoanDay())//当玩家已经在贷款中，当天时间变化时
        {
            int loanValue = Get(LoanValue);
            // Interest compounds on the current amount and is truncated. Example: 1000 at 4%
            // becomes 1040, and the next day adds 41. Any amount below 25 at 4% gains nothing.
            float valueAdd = Get(LoanInterest)/100f*loanValue;
            Set(LoanValue, (int)valueAdd);//贷款金额增加相应利息
            // From one day left, the countdown stops. Every later day change while the loan stays
            // active reopens the event panel and still adds interest.
            if (Get(LoanTime)<=1)
            {
                ShowNotRepayEvent();
            }else
            {
                Set(LoanTime, -1);//贷款时间-1
            }
        }
    }

    void ShowNotRepayEvent()
    {
        if (NotRepayEvent) { NotRepayEvent.GetComponent<EventPanel>().isClose = false; }
    }

    void DaSaoForInterest()
    {
        // 50–99 sets 3% and exactly 100 sets 2%. Any other value leaves the stored rate alone, so
        // a lowered rate persists even if the feeling later drops.
        int daSao = Feeling.Get("Feeling_DaSao");
        if (daSao >= 50 && daSao < 100)
        {
            PlayerPrefs.SetInt(LoanInterest, 3);
        }
        if (daSao == 100)
        {
            PlayerPrefs.SetInt(LoanInterest, 2);
        }

    }
}
