/*
 * Handles the outcomes of in-game event panels. Public handlers play the attached sound, change
 * stats, feelings, money or clock time, set isClose on the EventPanel beside them so the panel
 * shrinks away, and often show a follow-up chat through ChatImage.ShowChat. Changes go through the
 * static Property, Feeling, MoneyProperty, DayTimeWeek and Loan helpers or through the assigned
 * instances. Update refreshes two prompt texts every frame from saved values. The mother handler
 * pays the amount that refresh stored, so the payout matches the last text shown. Several handlers
 * write 1 under their event's PlayerPrefs key after either choice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class Event : MonoBehaviour {

    //老妈给钱
    public const string MotherLoveMoney = "MotherLoveMoney";
    /// <summary>
    /// PlayerPrefs keys. Each *Event key written in this class is set to 1 by its handlers once the
    /// player answers. MotherLoveMoney holds the amount derived every frame.
    /// </summary>
    public const string PainterQuestionEvent = "PainterQuestionEvent";
    public const string StudentQuestionEvent = "StudentQuestionEvent";
    public const string ThinkerChatTime = "ThinkerChatTime";
    public const string ThinkerChatEvent = "ThinkerChatEvent";
    public const string UncleRemindEvent = "UncleRemindEvent";
    public const string ASongPastEvent = "ASongPastEvent";
    public const string NoMoneyGuestEvent = "NoMoneyGuestEvent";
    public const string NoMoneyGuestThanksEvent = "NoMoneyGuestThanksEvent";

    /// <summary>
    /// Instance references used for money and stat changes. Reads in this class go through the
    /// static MoneyProperty.GetMoney and Property.Get instead.
    /// </summary>
    public MoneyProperty money;
    public Property property;
    public GameObject ChatImageCanvas;
    /// <summary>
    /// Lines passed to ChatImage.ShowChat after a choice. The loan-repayment handlers pass their
    /// own one-line arrays in place of chatText, and the drunk-fight cancel replaces
    /// specialChatText.
    /// </summary>
    public string[] chatText;
    public string[] specialChatText;
    /// <summary>
    /// Prefab instantiated by handlers that move the clock, such as the renter, leak, music, show
    /// and quarrel events.
    /// </summary>
    public GameObject FlashAfterAcitve;

    public Text MotherLoveText;
    public Text TencentChanceText;

    /// <summary>
    /// Deactivated only when the player pays for the guest in NoMoneyGuestEventConfirm.
    /// </summary>
    public GameObject GuestBuyMeat;

    /// <summary>
    /// Both refreshers run every frame, so the prompts track the current mother feeling and
    /// Itelligence. MotherEventConfirm depends on this having run at least once, because it reads
    /// the value MotherEventText stores.
    /// </summary>
    void Update()
    {
        MotherEventText();
        TencentChanceEventText();
    }

    /// <summary>
    /// Thin PlayerPrefs wrappers. Get yields 0 for a key that was never written.
    /// </summary>
    int Get(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
    void Set(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
    /// <summary>
    /// Stores the mother feeling times 10 under MotherLoveMoney and then reads it back for the
    /// text. For example, a feeling of 30 offers ￥300. While the feeling is changed only through
    /// Feeling.Set, which clamps to 0–100, the offer stays between 0 and 1000.
    /// </summary>
    void MotherEventText()
    {
        int motherFeeling = Feeling.Get(Feeling.Feeling_Mother);
        Set(MotherLoveMoney, motherFeeling * 10);
        int money = Get(MotherLoveMoney);
        // The text may be unassigned on objects hosting other events. The stored amount is updated
        // either way.
        if (MotherLoveText != null)
        {
            MotherLoveText.text = "你在言语中透露出来囊中羞涩的感觉...老妈给发了￥"+money+"红包！";
        }
    }

    /// <summary>
    /// Pays the amount last stored by MotherEventText instead of recomputing it.
    /// </summary>
    public void MotherEventConfirm()
    {
        PlayAudio();
        int money = Get(MotherLoveMoney);
        this.money.SetMoney(money);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "老妈", false, chatText, specialChatText);
    }

    /// <summary>
    /// Declining adds 5 to the mother feeling, capped at 100 by Feeling.Set.
    /// </summary>
    public void MotherEventCancel()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_Mother, 5);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "老妈", true, chatText, specialChatText);
    }
    public void AMeiLoveEventConfirm()
    {
        PlayAudio();
        property.Set("Action", 80);
        property.Set("Healthy", 5);
        // SetTime runs with the sleep flag set to 1, and the flag is cleared right after.
        // YourWeaknessEventConfirm uses the same bracket around its 24-hour skip.
        DayTimeWeek.SetIfSleep(1);
        DayTimeWeek.SetTime(10, 0);
        DayTimeWeek.SetIfSleep(0);
        Feeling.Set(Feeling.Feeling_AMei, 5);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        // Loading Home replaces the current scene, so it comes after the stat, feeling and chat
        // calls.
        SceneManager.LoadScene("Home");
    }
    public void AMeiLoveEventCancel()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_AMei, -5);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
    }
 
    /// <summary>
    /// Three clock hours pass for the renter's request. The flash overlay is instantiated after the
    /// clock moves.
    /// </summary>
    public void RenterAskingEventConfirm()
    {
        PlayAudio();
        property.Set("Action", 50);
        property.Set("Strength", 4);
        property.Set("Clean", -40);
        DayTimeWeek.SetTime(3, 0);
        Feeling.Set(Feeling.Feeling_Renter, 5);
        GetComponent<EventPanel>().isClose = true;
        Instantiate(FlashAfterAcitve);
        ChatImage.ShowChat(ChatImageCanvas, "房东", false, chatText, specialChatText);
    }

    public void RenterAskingEventCancel()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_Renter, -5);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "房东", true, chatText, specialChatText);
    }

    /// <summary>
    /// This event has only one handler. Two hours pass, the renter feeling drops by 5 (floored at
    /// 0), and 0 is passed to BehaviorTime.Set for ShowerTimeForClean.
    /// </summary>
    public void LeakWaterEventConfirm()
    {
        PlayAudio();
        DayTimeWeek.SetTime(2, 0);
        Feeling.Set(Feeling.Feeling_Renter, -5);
        BehaviorTime.Set("ShowerTimeForClean", 0);
        GetComponent<EventPanel>().isClose = true;
        Instantiate(FlashAfterAcitve);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
    }

    /// <summary>
    /// Ignoring passes 100 to SetMoney. Gazing passes -5 to Healthy instead.
    /// </summary>
    public void GhostInMirrorEventIgnore()
    {
        PlayAudio();
        money.SetMoney(100);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
    }
    public void GhostInMirrorEventGaze()
    {
        PlayAudio();
        property.Set("Healthy", -5);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
    }
    public void PoorCookEventConfirm()
    {
        PlayAudio();
        property.Set("Healthy", -2);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
    }
    /// <summary>
    /// The outcome depends on Strength at click time. At 100 or more the player wins and the AMei
    /// feeling rises by 5. Below 100, Healthy gets -5 and the AMei feeling drops by 2, so a feeling
    /// of 1 becomes 0 because Feeling.Set floors at 0.
    /// </summary>
    public void FightAfterDrunkEventFight()
    {
        PlayAudio();
        if (Property.Get("Strength") >= 100)
        {
            Feeling.Set(Feeling.Feeling_AMei, 5);
            ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
            property.Set("Healthy", -5);
            Feeling.Set(Feeling.Feeling_AMei, -2);
        }
        GetComponent<EventPanel>().isClose = true;
    }
    public void FightAfterDrunkEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().isClose = true;
        // This local array replaces the specialChatText field for this reply only.
        string[] specialChatText1 = {
            "...切...喝多啦喝多啦...diao什么"
        };
        ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText1);
    }
    /// <summary>
    /// Ignoring changes no stats. Reporting passes -1 to Healthy.
    /// </summary>
    public void BadTemperEventIgnore()
    {
        PlayAudio();
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
    }
    public void BadTemperEventReport()
    {
        PlayAudio();
        property.Set("Healthy", -1);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
    }
    public void RichManForLiveEventConfirm()
    {
        PlayAudio();
        money.SetMoney(100);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
    }
    /// <summary>
    /// Ignoring lowers the cat feeling by 5 and curing raises it by 5, both clamped to 0–100.
    /// </summary>
    public void SickCatEventIgnore()
    {
        PlayAudio();
        GetComponent<EventPanel>().isClose = true;
        Feeling.Set(Feeling.Feeling_Cat, -5);
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
    }
    public void SickCatEventCure()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_Cat, 5);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
    }
    /// <summary>
    /// Two hours plus Action, Healthy and Clean costs are applied before the coin flip.
    /// Random.Range(1, 3) with ints returns 1 or 2, so the 100 payout has an even chance.
    /// </summary>
    public void NetBarWaiterAskEventConfirm()
    {
        PlayAudio();
        DayTimeWeek.SetTime(2, 0);
        property.Set("Action", -25);
        property.Set("Healthy", -1);
        property.Set("Clean", -10);
        if (Random.Range(1, 3) == 1)
        {
            money.SetMoney(100);
            ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
        }
        GetComponent<EventPanel>().isClose = true;
    }
    /// <summary>
    /// Declining only plays the sound and closes the panel.
    /// </summary>
    public void NetBarWaiterAskEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().isClose = true;
    }
    /// <summary>
    /// One clock hour, -8 Action, +1 Music and the flash overlay, with no chat.
    /// </summary>
    public void ListenMusicEventConfirm()
    {
        PlayAudio();
        property.Set("Action", -8);
        property.Set("Music", 1);
        DayTimeWeek.SetTime(1, 0);
        Instantiate(FlashAfterAcitve);
        GetComponent<EventPanel>().isClose = true;
    }
    public void NaNeedHelpEventConfirm()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_Na, 5);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
    }
    public void NaNeedHelpEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().isClose = true;
    }
    /// <summary>
    /// Confirm and cancel move the same five stats by +1 and -1 respectively. Both set
    /// PainterQuestionEvent to 1, so the key records that the question was answered, not which
    /// answer was chosen.
    /// </summary>
    public void PainterQuestionEventConfirm()
    {
        PlayAudio();
        property.Set("Strength", 1);
        property.Set("Itelligence", 1);
        property.Set("Home", 1);
        property.Set("Wine", 1);
        property.Set("Music", 1);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "画家", false, chatText, specialChatText);
        PlayerPrefs.SetInt(PainterQuestionEvent, 1);
    }
    public void PainterQuestionEventCancel()
    {
        PlayAudio();
        property.Set("Strength", -1);
        property.Set("Itelligence", -1);
        property.Set("Home", -1);
        property.Set("Wine", -1);
        property.Set("Music", -1);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "画家", true, chatText, specialChatText);
        PlayerPrefs.SetInt(PainterQuestionEvent, 1);
    }
    /// <summary>
    /// Either answer gives two +1 stat changes: Strength and Itelligence on confirm, Home and Wine
    /// on cancel. Both set StudentQuestionEvent.
    /// </summary>
    public void StudentQuestionEventConfirm()
    {
        PlayAudio();
        property.Set("Strength", 1);
        property.Set("Itelligence", 1);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
        PlayerPrefs.SetInt(StudentQuestionEvent, 1);
    }
    public void StudentQuestionEventCancel()
    {
        PlayAudio();
        property.Set("Home", 1);
        property.Set("Wine", 1);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
        PlayerPrefs.SetInt(StudentQuestionEvent, 1);
    }

    /// <summary>
    /// This event has only a confirm handler. It passes 2 to Itelligence and sets ThinkerChatEvent,
    /// with no chat.
    /// </summary>
    public void ThinkerChatEventConfirm()
    {
        PlayAudio();
        property.Set("Itelligence", 2);
        GetComponent<EventPanel>().isClose = true;
        PlayerPrefs.SetInt(ThinkerChatEvent, 1);
    }
    /// <summary>
    /// Same time cost and flash overlay as the music event, but +1 goes to Home.
    /// </summary>
    public void ShowTimeEventConfirm()
    {
        PlayAudio();
        property.Set("Action", -8);
        property.Set("Home", 1);
        DayTimeWeek.SetTime(1, 0);
        Instantiate(FlashAfterAcitve);
        GetComponent<EventPanel>().isClose = true;
    }
    /// <summary>
    /// Confirm passes -1 to Home and cancel passes +1. Both set UncleRemindEvent.
    /// </summary>
    public void UncleRemindEventConfirm()
    {
        PlayAudio();
        property.Set("Home", -1);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "大叔", false, chatText, specialChatText);
        PlayerPrefs.SetInt(UncleRemindEvent, 1);
    }
    public void UncleRemindEventCancel()
    {
        PlayAudio();
        property.Set("Home", 1);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "大叔", true, chatText, specialChatText);
        PlayerPrefs.SetInt(UncleRemindEvent, 1);
    }
    /// <summary>
    /// Uses the same even coin flip as the net bar event. Both outcomes take one clock hour, and
    /// the overlay and panel close follow either branch.
    /// </summary>
    public void LoverQuarrelEventConfirm()
    {
        PlayAudio();
        if (Random.Range(1,3) == 1)
        {
            property.Set("Wine", 2);
            property.Set("Action", 10);
            DayTimeWeek.SetTime(1, 0);
            ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
        }
        else
        {
            property.Set("Healthy", -1);
            property.Set("Clean", -30);
            DayTimeWeek.SetTime(1, 0);
            ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
        }
        Instantiate(FlashAfterAcitve);
        GetComponent<EventPanel>().isClose = true;
    }
    public void LoverQuarrelEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().isClose = true;
    }
    /// <summary>
    /// Confirming lowers the Na feeling by 2. Cancelling only closes.
    /// </summary>
    public void CantStandEventConfirm()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_Na, -2);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
    }
    public void CantStandEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().isClose = true;
    }
    /// <summary>
    /// Plays no sound. After the stat changes and a 24-hour skip it reads Healthy back, so the chat
    /// choice sees the updated value: a value above 40 takes the first branch.
    /// </summary>
    public void YourWeaknessEventConfirm()
    {
        property.Set("Healthy", 8);
        property.Set("Action", -80);
        DayTimeWeek.SetIfSleep(1);
        DayTimeWeek.SetTime(24, 0);
        DayTimeWeek.SetIfSleep(0);
        GetComponent<EventPanel>().isClose = true;
        int health = Property.Get("Healthy");
        if (health > 40)
        {
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
        }
        SceneManager.LoadScene("Home"); 
    }

    /// <summary>
    /// Confirming adds 5 to the ASong feeling. Both choices set ASongPastEvent.
    /// </summary>
    public void ASongPastEventConfirm()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_ASong, 5);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
        PlayerPrefs.SetInt(ASongPastEvent, 1);
    }
    public void ASongPastEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
        PlayerPrefs.SetInt(ASongPastEvent, 1);
    }

    /// <summary>
    /// Plays the AudioSource on this same GameObject if one is attached. Objects without a source
    /// stay silent.
    /// </summary>
    void PlayAudio()
    {
        if (GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Thirty minutes pass, then the player's cash is compared with the saved LoanValue.
    /// </summary>
    public void NotRepayEventConfirm()
    {
        PlayAudio();

        DayTimeWeek.SetTime(0, 30);
        GetComponent<EventPanel>().isClose = true;

        int money = MoneyProperty.GetMoney();
        int LoanMoney = Loan.Get("LoanValue");

        // These floors apply when repayment fails. Only the amount of Healthy or cash above them
        // is passed as a negative delta.
        int healthyMin = 15;
        int missStoryDegree = 100;

        // Cash below the loan means a beating. For example, health 60 gives Set("Healthy", -45),
        // and no health call is made when health is already 15 or less.
        if (money < LoanMoney)
        {
            int health = Property.Get("Healthy");
            if (health > healthyMin)
            {
                property.Set("Healthy", -(health - healthyMin));
            }
            else
            {
            }
            // Cash above 100 is charged its excess, so ￥250 gives SetMoney(-150). At ￥100 or less
            // no money call is made and a different line is shown.
            if (money > missStoryDegree)
            {
                this.money.SetMoney(-(money - missStoryDegree));
                string[] specialChatText1 =
                         {
                 "就这点钱...马德...（被暴打了一顿，你濒临死亡，钱也被拿走了）...欠我们的钱？没死过？下次不要让我再见到你！"};
                ChatImage.ShowChat(ChatImageCanvas, "阿西", false, specialChatText1, specialChatText);
            }
            else
            {
                string[] specialChatText1 =
                         {
                 "没钱...马德...（被暴打了一顿，你濒临死亡，钱也被拿走了）...欠我们的钱？没死过？下次不要让我再见到你！"};
                ChatImage.ShowChat(ChatImageCanvas, "阿西", false, specialChatText1, specialChatText);
            }
            property.Set("Clean", -80);

            // CanLoanOrNot is set to 1 only on this failed-repayment branch.
            PlayerPrefs.SetInt("CanLoanOrNot", 1);

        }
        else
        {
            // With enough cash, the full LoanValue is passed negated to SetMoney.
            this.money.SetMoney(-LoanMoney);

            string[] specialChatText1 =
                     {
                  "有钱你不还？(用钱拍了你两下脑袋）算辣算辣...￥"+LoanMoney+"正好，我拿走了啊，这次就放你一马..."};
            ChatImage.ShowChat(ChatImageCanvas, "阿西", false, specialChatText1, specialChatText);
        }
        // Both branches clear the loan, then pass the negated current Action to property.Set.
        Loan.SetNoLoan();
        int timeUse = Property.Get("Action"); 
        property.Set("Action",-timeUse);
    }

    public void NotRepayEventCancel()
    {
        PlayAudio();

        DayTimeWeek.SetTime(0, 30);
        GetComponent<EventPanel>().isClose = true;

        int money = MoneyProperty.GetMoney();
        int LoanMoney = Loan.Get("LoanValue");

        int healthyMin = 15;
        int missStoryDegree = 100;
        int strengthValue = Property.Get("Strength");
        int dayTime = DayTimeWeek.GetDay();

        // Refusing leads to a fight against a strength demand that grows 5 per day. On day 10 the
        // demand is 300 + 50 = 350.
        int DemandStrength = 300 + dayTime * 5;

        // Losing applies the same health floor and cash rules as the confirm path, except that the
        // full loan is taken when cash covers it.
        if (strengthValue < DemandStrength)
        {
            int health = Property.Get("Healthy");
            if (health > healthyMin)
            {
                property.Set("Healthy", -(health - healthyMin));
            }
            else
            {

            }

            if (money < LoanMoney)
            {
                if (money > missStoryDegree)
                {
                    this.money.SetMoney(-(money - missStoryDegree));
                    string[] specialChatText1 =
                             {
                     "（被暴打了一顿，你濒临死亡，钱也被拿走了）...呸...喇几就你这实力...鸡蛋碰石头！就这点钱...嘛的...呸！别让我看到你！"};
                    ChatImage.ShowChat(ChatImageCanvas, "阿西", false, specialChatText1, specialChatText);
                }
                else
                {
                    string[] specialChatText1 =
                             {
                      "（被暴打了一顿，你濒临死亡，钱也被拿走了）...呸...喇几就你这实力...鸡蛋碰石头！没钱...嘛的...呸！别让我看到你！"};
                    ChatImage.ShowChat(ChatImageCanvas, "阿西", false, specialChatText1, specialChatText);
                }
            }
            else
            {
                this.money.SetMoney(-LoanMoney);

                string[] specialChatText1 =
                         {
                  "（被暴打了一顿，你濒临死亡，钱也被拿走了）...呸...喇几就你这实力...鸡蛋碰石头！有钱不还！嘛的...呸！别让我看到你！"};
                ChatImage.ShowChat(ChatImageCanvas, "阿西", false, specialChatText1, specialChatText);
            }

            PlayerPrefs.SetInt("CanLoanOrNot", 1);

        }
        else
        {
            // Winning passes 2 to Strength and takes no money.
            property.Set("Strength",2);


            string[] specialChatText1 =
                     {
                  "（你把阿西暴打了一顿，最后手下留情）哎哟...好疼...你有种！...哎哟...喔漕...别让我看到你！"};
            ChatImage.ShowChat(ChatImageCanvas, "阿西", false, specialChatText1, specialChatText);

            PlayerPrefs.SetInt("CanLoanOrNot", 1);

        }
        // Every refusal outcome clears the loan, passes -80 to Clean and the negated Action to
        // property.Set. CanLoanOrNot was set to 1 in both fight branches.
        Loan.SetNoLoan();
        property.Set("Clean", -80);
        int timeUse = Property.Get("Action");
        property.Set("Action", -timeUse);
    }
    /// <summary>
    /// One hour passes, without the flash overlay.
    /// </summary>
    public void ReadAndSleepEventConfirm()
    {
        PlayAudio();
        DayTimeWeek.SetTime(1, 0);
        GetComponent<EventPanel>().isClose = true;
    }
    public void FlowerAddHealthEventConfirm()
    {
        PlayAudio();
        property.Set("Healthy", 1);
        GetComponent<EventPanel>().isClose = true;
    }

    /// <summary>
    /// The offer is Itelligence times 15, so 20 Itelligence shows ￥300.
    /// </summary>
    void TencentChanceEventText()
    {
        int itelligenceValue = Property.Get("Itelligence");
        int chance = itelligenceValue * 15;
        if (TencentChanceText != null)
        {
            TencentChanceText.text = "你的游戏似乎做的很好，被鹅厂发现了！鹅厂赞助了你￥" + chance + "！";
        }
    }

    /// <summary>
    /// Recomputes the same formula at click time instead of reading a stored value. It pays what
    /// the text showed as long as Itelligence has not changed since that frame. It plays no sound.
    /// </summary>
    public void TencentChanceEventConfirm()
    {
        int itelligenceValue = Property.Get("Itelligence");
        int chance = itelligenceValue * 15;
        money.SetMoney(chance);

        GetComponent<EventPanel>().isClose = true;
    }
	
    /// <summary>
    /// Passes -15 to Healthy with no sound or chat.
    /// </summary>
    public void EndLessStrugleEventConfirm()
    {
        property.Set("Healthy", -15);

        GetComponent<EventPanel>().isClose = true;

    }


    /// <summary>
    /// Only plays the sound and closes the panel.
    /// </summary>
    public void LonelyEventConfirm()
    {
        PlayAudio();
        GetComponent<EventPanel>().isClose = true;

    }
    /// <summary>
    /// Paying passes -20 to SetMoney, marks NoMoneyGuestEvent and hides GuestBuyMeat. The cancel
    /// handler does neither, so those change only on this path.
    /// </summary>
    public void NoMoneyGuestEventConfirm()
    {
        PlayAudio();

        money.SetMoney(-20);
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "顾客", false, chatText, specialChatText);
        PlayerPrefs.SetInt(NoMoneyGuestEvent, 1);
        GuestBuyMeat.SetActive(false);
    }
    public void NoMoneyGuestEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().isClose = true;
        ChatImage.ShowChat(ChatImageCanvas, "顾客", true, chatText, specialChatText);
    }
    /// <summary>
    /// Passes 3 to Durable.SetDuraleAdd for FoodDurable and marks NoMoneyGuestThanksEvent, with no
    /// chat.
    /// </summary>
    public void NoMoneyGuestThanksEventConfirm()
    {
        PlayAudio();
        Durable.SetDuraleAdd("FoodDurable", 3);
        GetComponent<EventPanel>().isClose = true;
        PlayerPrefs.SetInt(NoMoneyGuestThanksEvent, 1);
    }

}
