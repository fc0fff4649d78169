/*
 * Drives the choice buttons of the life-simulation menus. Each public handler runs its gate checks
 * in order, and the first failing check shows a caution and returns before anything changes. A
 * handler that passes usually plays a clip, instantiates FlashAfterAcitve and closes the parent
 * ShowVerticalLayOut. It then starts a coroutine that waits timeForShow seconds before applying
 * the stat, cash, durable and clock changes. Many coroutines end with a random or threshold check
 * that opens an EventPanel by clearing its isClose flag. The private ShowCaution,
 * ShowCautionForFeeling and ShowCautionForTime helpers return true when the action must stop.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Almost every handler calls GetComponentInParent&lt;ShowVerticalLayOut&gt;() and writes ifSpread
/// on the result. The object therefore needs such a component on itself or an ancestor, or those
/// lines throw a NullReferenceException.
/// </summary>
public class ChooseBtnController : MonoBehaviour
{
    /// <summary>
    /// Both arrays go unchanged into every ChatImage.ShowChat call. Handlers pass true as the bool
    /// argument on alternative outcomes: a failed joke, a lost dice roll, a bad cat play, bad food,
    /// a failed repayment or several sold devices. WaitLookMirror writes into specialChatText[0] at
    /// run time, so its contents can change during play.
    /// </summary>
    public string[] chatText;
    public string[] specialChatText;

    /// <summary>
    /// Writes go through these instances (property.Set, money.SetMoney), while reads go through the
    /// static Property.Get and MoneyProperty.GetMoney. Several handlers declare a local int named
    /// money, and their coroutines write this.money to reach the field.
    /// </summary>
    public Property property;
    public MoneyProperty money;

    /// <summary>
    /// One copy is instantiated per accepted action, at click time and before the delay. Nothing in
    /// this class destroys the copy.
    /// </summary>
    public GameObject FlashAfterAcitve;
    public GameObject ChatImageCanvas;
    /// <summary>
    /// Receives every caution message in this class and is also handed to Durable.IfHaveDurable.
    /// </summary>
    public GameObject CautionCanvas_Go;

    /// <summary>
    /// PlayAudio draws one of these at random. An empty array means no sound.
    /// </summary>
    public AudioClip[] clips;

    //-------------------------------------------------------------------------------------------------Events-------
    public Transform PoorCookEvent;
    public Transform LeakWaterEvent;
    public Transform GhostInMirrorEvent;
    public Transform ReadAndSleepEvent;
    public Transform LonelyEvent;
    public Transform FlowerAddHealthEvent;
    public Transform MotherLoveEvent;
    public Transform RenterAskingEvent;
    public Transform SickCatEvent;
    /// <summary>
    /// Must carry a NetBarGameEvent, whose ifSpread is switched on by OpenNetBarGame and off by
    /// ConfirmNetBarGame.
    /// </summary>
    public GameObject NetBarGame;
    public Transform ASongPastEvent;
    public Transform BadTemperEvent;
    public Transform RichManForLiveEvent;
    public Transform TencentChanceEvent;
    public Transform FightAfterDrunkEvent;
    /// <summary>
    /// OpenRollDiceInput shows the panel in VerticalLayOut_rollDiceInput, and RollDice reads the
    /// stake from this field.
    /// </summary>
    public InputField RollDiceInput;
    public GameObject VerticalLayOut_rollDiceInput;
    public Transform AMeiEvent;
    public Transform NaNeedHelpEvent;
    /// <summary>
    /// OpenLoanInput shows the panel in VerticalLayOut_LoanInput, and LoanAction reads the loan
    /// amount from this field.
    /// </summary>
    public InputField LoanInput;
    public GameObject VerticalLayOut_LoanInput;
    public Transform EndLessStrugleEvent;

    /// <summary>
    /// Delay in seconds between the click and the delayed effects. Gates are checked at click time,
    /// but coroutines that read state, such as Feeling.Get or Property.Get("Home"), see the values
    /// as they stand after this delay.
    /// </summary>
    float timeForShow = 0.8f;

    //Go Scene
    public void GoWineBar()
    {
        int nowTimeH = DayTimeWeek.GetTime_H();
        // The open window wraps past midnight: hours 18 to 23 and 0 to 1. At hour 1 the scene
        // loads, and at hour 2 the closed caution shows.
        if ((nowTimeH >= 18 && nowTimeH < 24) || (nowTimeH >= 0 && nowTimeH < 2))
            SceneManager.LoadScene("WineBar");
        else
            CautionCanvas.ShowCaution(CautionCanvas_Go, "未营业！");
    }
    public void GoLibrary()
    {
        int nowTimeH = DayTimeWeek.GetTime_H();
        // Open from hour 9 up to but not including 18. Hour 17 loads the scene and hour 18 shows
        // the caution.
        if (nowTimeH >= 9 && nowTimeH < 18)
            SceneManager.LoadScene("Library");
        else
            CautionCanvas.ShowCaution(CautionCanvas_Go, "未营业！");
    }
    public void GoSuperMarket()
    {
        int nowTimeH = DayTimeWeek.GetTime_H();
        // Open from hour 8 through hour 21.
        if (nowTimeH >= 8 && nowTimeH < 22)
            SceneManager.LoadScene("SuperMarket");
        else
            CautionCanvas.ShowCaution(CautionCanvas_Go, "未营业！");
    }
    public void GoLoan()
    {
        
        // A nonzero CanLoanOrNot blocks the loan scene at every hour with the blacklist caution.
        // Only a value of 0 reaches the 10-to-21 opening-hours check.
        if (Loan.Get("CanLoanOrNot") == 0)
        {
            int nowTimeH = DayTimeWeek.GetTime_H();
            if (nowTimeH >= 10 && nowTimeH < 22)
                SceneManager.LoadScene("Loan");
            else
                CautionCanvas.ShowCaution(CautionCanvas_Go, "未营业！");
        }
        else
            CautionCanvas.ShowCaution(CautionCanvas_Go, "你已是黑名单！");
        
    }
    public void GoNetBar()
    {
        // NetBar and Home load without any time or stat check.
        SceneManager.LoadScene("NetBar");
    }
    public void GoHome()
    {
        SceneManager.LoadScene("Home");
    }
    //------------------------------------------------------------------------  Cook
    public void CookBySelf()
    {
        // The durable check runs first. A true result ends the handler before any audio, flash or
        // menu change.
        if (Durable.IfHaveDurable("FoodDurable", CautionCanvas_Go))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        // Closes the list that holds this button before the delayed effects run.
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        StartCoroutine(WaitCook());
        // The ad roll is independent of the action's outcome and happens at click time.
        RandomShowAD();
    }
    IEnumerator WaitCook()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        // The gates and these arguments go together across the class. For example, Bodybuilding
        // demands Action of at least 70 and passes -70 for Action in its coroutine. Cooking passes
        // +65 Action with no Action gate.
        property.Set("Action", 65);
        property.Set("Healthy", 1);
        property.Set("Strength", 1);
        property.Set("Clean", -25);
        Durable.SetDurableReduce("FoodDurable");
        // Every SetTime call here is either a whole-hour step like (2, 0) or a sub-hour one like
        // (0, 30). After the clock moves, Random.Range(1, 31) yields 1 to 30 because the int
        // overload excludes the upper bound, so the poor-cook event opens with odds 1 in 30.
        DayTimeWeek.SetTime(2, 0);

        //Event
        if (Random.Range(1, 31) == 1)
            PoorCookEvent.GetComponent<EventPanel>().isClose = false;
    }
    //------------------------------------------------------------------------  Takeout
    public void Takeout()
    {
        // Needs both the mobile durable and at least 30 in cash. The coroutine charges that same
        // 30.
        if (Durable.IfHaveDurable("MobileDurable", CautionCanvas_Go))
            return;

        if (ShowCaution(30, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitTakeout());
        RandomShowAD();
    }
    IEnumerator WaitTakeout()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", 85);
        property.Set("Healthy", -1);
        property.Set("Clean", -5);

        Durable.SetDurableReduce("MobileDurable");
        DayTimeWeek.SetTime(1, 0);
        money.SetMoney(-30);
    }

    //--------------------  Rest
    public void Sleep()
    {
        // Sleeping has no Action gate. Unlike most handlers, it plays its audio inside the
        // coroutine, after the delay.
        if (Durable.IfHaveDurable("BedDurable", CautionCanvas_Go))
            return;

        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitSleep());
        RandomShowAD();
    }
    IEnumerator WaitSleep()
    {
        yield return new WaitForSeconds(timeForShow);
        PlayAudio();
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", 100);
        property.Set("Healthy", 1);
        property.Set("Clean", -10);

        Durable.SetDurableReduce("BedDurable");
        // The sleep flag is 1 only for the 8-hour SetTime call and returns to 0 right after it.
        // Whatever DayTimeWeek does with the flag applies only to this jump.
        DayTimeWeek.SetIfSleep(1);
        DayTimeWeek.SetTime(8, 0);
        DayTimeWeek.SetIfSleep(0);
    }
    //----------------------------------------------------------------  Action
    public void Bodybuilding()
    {
        // Gate order decides which caution the player sees: durable, then Healthy of at least 50,
        // then Action of at least 70. Only the first failing gate shows.
        if (Durable.IfHaveDurable("DumbbellDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(70, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        // No RandomShowAD call follows here, unlike Cook, Takeout, Sleep and Shower.
        StartCoroutine(WaitBodybuilding());
       
    }
    IEnumerator WaitBodybuilding()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -70);
        property.Set("Strength", 5);
        property.Set("Healthy", 1);
        property.Set("Clean", -50);

        Durable.SetDurableReduce("DumbbellDurable");
        DayTimeWeek.SetTime(2, 0);
    }

    public void RunTreadmill()
    {
        // The same three-gate pattern as Bodybuilding, with the Action threshold lowered to 60 to
        // match the -60 applied later.
        if (Durable.IfHaveDurable("TreadmillDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(60, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitRunTreadmill());
    }
    IEnumerator WaitRunTreadmill()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -60);
        property.Set("MaxAction", 1);
        property.Set("Healthy", 2);
        property.Set("Clean", -30);

        Durable.SetDurableReduce("TreadmillDurable");
        DayTimeWeek.SetTime(2, 0);
    }

    //------------------------------------------------------------------Clean
    public void Shower()
    {
        if (Durable.IfHaveDurable("ShowerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(20, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        // The shower counter is raised at click time. WaitShower's check, 0.8 s later, therefore
        // already counts this shower.
        BehaviorTime.AddTime("ShowerTimeForClean");
        StartCoroutine(WaitShower());
        RandomShowAD();
    }
    IEnumerator WaitShower()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -20);
        property.Set("Healthy", 1);
        property.Set("Clean", 100);

        Durable.SetDurableReduce("ShowerDurable");
        // The leak event opens only when BehaviorTime reports exactly 15 showers. CleanRoom sets
        // the counter back to 0 and so restarts the count.
        DayTimeWeek.SetTime(1, 0);

        //Event
        if (BehaviorTime.Get("ShowerTimeForClean") == 15)
            LeakWaterEvent.GetComponent<EventPanel>().isClose = false;
    }

    public void CleanRoom()
    {
        // ShowCautionForTime(13, 15) allows only hours 13 and 14.
        if (ShowCautionForTime(13, 15))
            return;
        if (ShowCaution(50, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        // The shower counter is reset at click time, before the cleaning effects land.
        BehaviorTime.Set("ShowerTimeForClean", 0);
        StartCoroutine(WaitCleanRoom());
       
    }
    IEnumerator WaitCleanRoom()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -50);
        property.Set("Strength", 2);
        property.Set("Healthy", 1);
        property.Set("Clean", -40);

        DayTimeWeek.SetTime(2, 0);
    }

    public void CleanFace()
    {
        // Needs toothpaste and only 5 Action, and advances the clock by half an hour.
        if (Durable.IfHaveDurable("ToothPasteDurable", CautionCanvas_Go))
            return;
        
        if (ShowCaution(5, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitCleanFace());
        
       
    }
    IEnumerator WaitCleanFace()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -5);
        property.Set("Clean", 30);

        Durable.SetDurableReduce("ToothPasteDurable");
        DayTimeWeek.SetTime(0, 30);
    }

    public void LookMirror()
    {
        // The list is closed before the branch, so both the midnight path and the ordinary path
        // close the menu.
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        // Only hour 0 takes the delayed path. At any other hour the ordinary chat shows at once,
        // with no flash, stat change or clock change.
        if (DayTimeWeek.GetTime_H() == 0)
        {
            Instantiate(FlashAfterAcitve);
            StartCoroutine(WaitLookMirror());
        }
        else
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText,specialChatText);
    }
    IEnumerator WaitLookMirror()
    {
        yield return new WaitForSeconds(timeForShow);
        // PlayerPrefs persists between sessions. The first midnight look sets LookMirrorSpecial to
        // 1 and opens the ghost event, and every later midnight look shows the special chat
        // instead.
        if (PlayerPrefs.GetInt("LookMirrorSpecial") == 0)
        {
            PlayerPrefs.SetInt("LookMirrorSpecial", 1);
            GhostInMirrorEvent.GetComponent<EventPanel>().isClose = false;
        }
        else
        {
            // This replaces element 0 of the shared specialChatText array, so later calls in this
            // component that pass true may show this text too. The array needs at least one
            // element, or this line throws IndexOutOfRangeException.
            specialChatText[0] = "...什么都没发生";
            ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
        }
            
       
    }
    //-------------------------------------------------------------------------------Reading
    private void ShowReadAndSleepEvent()
    {
        // Random.Range(1, 11) gives 1 to 10, so the event opens 1 time in 10. Coding and music
        // reading share this roll, while comics use their own.
        if (Random.Range(1,11) == 1)
            ReadAndSleepEvent.GetComponent<EventPanel>().isClose = false;
    } 
    //Comic
    public void ReadComic()
    {
        if (Durable.IfHaveDurable("ComicBookDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(18, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitReadComic());
    }
    IEnumerator WaitReadComic()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -18);
        property.Set("Home", 3);
        property.Set("Itelligence", 1);
        property.Set("Clean", -5);

        Durable.SetDurableReduce("ComicBookDurable");
        // After the clock moves, a roll of Random.Range(1, 16) opens the lonely event with odds 1
        // in 15.
        DayTimeWeek.SetTime(2, 0);

        //Event
        if (Random.Range(1, 16) == 1)
            LonelyEvent.GetComponent<EventPanel>().isClose = false;
    }
    //Coding
    public void ReadCoding()
    {
        if (Durable.IfHaveDurable("CodingBookDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(18, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitReadCoding());
    }
    IEnumerator WaitReadCoding()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -18);
        property.Set("Home", 1);
        property.Set("Itelligence", 3);
        property.Set("Clean", -5);

        Durable.SetDurableReduce("CodingBookDurable");
        DayTimeWeek.SetTime(2, 0);

        // Shares the 1-in-10 read-and-sleep roll with ReadMusic.
        ShowReadAndSleepEvent();
    }
    //Music
    public void ReadMusic()
    {
        if (Durable.IfHaveDurable("MusicBookDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(18, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitReadMusic());
    }
    IEnumerator WaitReadMusic()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -18);
        property.Set("Music", 3);
        property.Set("Clean", -5);

        Durable.SetDurableReduce("MusicBookDurable");
        DayTimeWeek.SetTime(2, 0);

        ShowReadAndSleepEvent();
    }
    //--------------------------------------------------------------------String
    public void GrowFlower()
    {
        // Growing flowers needs no durable, only 5 Action, and advances the clock by ten minutes.
        if (ShowCaution(5, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitGrowFlower());
    }
    IEnumerator WaitGrowFlower()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -5);
        property.Set("Clean", -5);

        // A 1-in-10 roll after the clock moves opens the flower-health event.
        DayTimeWeek.SetTime(0, 10);

        //Event
        if (Random.Range(1, 11) == 1)
            FlowerAddHealthEvent.GetComponent<EventPanel>().isClose = false;
    }

    public void PlayerGuitar()
    {
        if (Durable.IfHaveDurable("GuitarDurable", CautionCanvas_Go))
            return;
        // The 40-Action gate matches the -40 applied in WaitPlayerGuitar, which also advances the
        // clock three hours.
        if (ShowCaution(40, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitPlayerGuitar());
    }
    IEnumerator WaitPlayerGuitar()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -40);
        property.Set("Music", 5);
        property.Set("Clean", -10);

        Durable.SetDurableReduce("GuitarDurable");

        DayTimeWeek.SetTime(3, 0);
    }
    //------------------------------------------------------------------------Contact
    public void Chat_Mother()
    {
        if (Durable.IfHaveDurable("MobileDurable", CautionCanvas_Go))
            return;

        // Calls are allowed from hour 10 through hour 19.
        if (ShowCautionForTime(10, 20))
            return;
        if (ShowCaution(10, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        // The feeling key is passed in, so WaitChat adds to whichever key it receives.
        StartCoroutine(WaitChat("Feeling_Mother"));
    }
    IEnumerator WaitChat(string feeling_person)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -10);

        Durable.SetDurableReduce("MobileDurable");
        Feeling.Set(feeling_person, 3);
        DayTimeWeek.SetTime(1, 0);

        //Event
        int value = Feeling.Get("Feeling_Mother");
        // This check reads Feeling_Mother directly rather than feeling_person, and it has no
        // random roll. The mother-love event opens on every chat while the score is above 30 and
        // cash is below 350. For example, a score of 31 with 300 in cash opens it.
        if (value > 30 && MoneyProperty.GetMoney() < 350)
            MotherLoveEvent.GetComponent<EventPanel>().isClose = false;
    }

    public void CommunicatePublisher()
    {
        if (Durable.IfHaveDurable("MobileDurable", CautionCanvas_Go))
            return;

        // A DevelopedGameAmount of 0 blocks the action with its own caution, ahead of the time and
        // stat gates.
        if (Develop.Get("DevelopedGameAmount") == 0)
        {
            CautionCanvas.ShowCaution(CautionCanvas_Go, "需要完成一款游戏!");
            return;
        }
        // Allowed from hour 10 through hour 15. After that come Itelligence of at least 70 and
        // Action of at least 30.
        if (ShowCautionForTime(10, 16))
            return;
        if (ShowCaution(70, "Itelligence"))
            return;
        if (ShowCaution(30, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitCommunicatePublisher("Feeling_Publisher"));
    }
    IEnumerator WaitCommunicatePublisher(string feeling_person)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -30);

        Durable.SetDurableReduce("MobileDurable");
        Feeling.Set(feeling_person, 5);
        DayTimeWeek.SetTime(3, 0);
    }

    public void InvestRenter()
    {
        if (Durable.IfHaveDurable("MobileDurable", CautionCanvas_Go))
            return;

        // Gates are hours 18 and 19, Wine of at least 100 and cash of at least 100. There is no
        // Action gate, and the coroutine passes +70 for Action.
        if (ShowCautionForTime(18, 20))
            return;
        if (ShowCaution(100, "Wine"))
            return;
        if (ShowCaution(100, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitInvestRenter("Feeling_Renter"));
    }
    IEnumerator WaitInvestRenter(string feeling_person)
    {
        yield return new WaitForSeconds(timeForShow);
        property.Set("Action", 70);

        Durable.SetDurableReduce("MobileDurable");

        money.SetMoney(-100);
        Feeling.Set(feeling_person, 5);
        // The score is read after the +5 is added. The landlord chat and caution show only when it
        // lands exactly on 10, 30, 50, 70 or 90. From 25 it becomes 30 and takes this branch,
        // while from 30 it becomes 35 and shows the ordinary chat.
        if(Feeling.Get(feeling_person) == 10 || Feeling.Get(feeling_person) == 30 || Feeling.Get(feeling_person) == 50
            || Feeling.Get(feeling_person) == 70 || Feeling.Get(feeling_person) == 90)
        {
            ChatImage.ShowChat(ChatImageCanvas, "房东", true, chatText, specialChatText);
            CautionCanvas.ShowCaution(CautionCanvas_Go, "房租上涨利率下降了！");
        }  
        else
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);

        // After the clock moves, the renter-asking event opens when the score is exactly 15 or 45,
        // with no random roll.
        DayTimeWeek.SetTime(2, 0);

        //Event
        if(Feeling.Get(feeling_person) == 15 || Feeling.Get(feeling_person) == 45)
            RenterAskingEvent.GetComponent<EventPanel>().isClose = false;
    }

    public void FeedCat()
    {
        // Feeding the cat needs only the cat-food durable, with no Action gate.
        if (Durable.IfHaveDurable("CatFoodDurable", CautionCanvas_Go))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitFeedCat("Feeling_Cat"));
    }
    IEnumerator WaitFeedCat(string feeling_person)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        Feeling.Set(feeling_person, 2);
        property.Set("Clean", -5);
       
        Durable.SetDurableReduce("CatFoodDurable");
        DayTimeWeek.SetTime(0, 30);

        // Random.Range(1, 21) gives 1 to 20, so the sick-cat event opens 1 time in 20.
        if (Random.Range(1, 21) == 1)
            SickCatEvent.GetComponent<EventPanel>().isClose = false;
    }

    public void PlayCat()
    {
        if (ShowCaution(15, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitPlayCat("Feeling_Cat"));
    }
    IEnumerator WaitPlayCat(string feeling_person)
    {
        yield return new WaitForSeconds(timeForShow);
        property.Set("Action", -15);
        // Values 1 to 4 are possible, so 1 time in 4 the cat score drops by 2 and the special chat
        // shows. Otherwise it rises by 5.
        if (Random.Range(1, 5) == 1)
        {
            Feeling.Set(feeling_person, -2);
            ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
        }         
        else
        {
            Feeling.Set(feeling_person, 5);
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        }

        property.Set("Clean", -10);
        DayTimeWeek.SetTime(1, 0);
    }

    public void GoInterNet()
    {
        // The 40 cash gate and the 45 Action gate match the charges in WaitGoInterNet, which also
        // advances the clock four hours.
        if (ShowCaution(40, "Money"))
            return;
        if (ShowCaution(45, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        StartCoroutine(WaitGoInterNet());
    }
    IEnumerator WaitGoInterNet()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);

        money.SetMoney(-40);
        property.Set("Clean", -30);
        property.Set("Healthy", -3);
        property.Set("Home", 10);
        property.Set("Itelligence", 2);
        property.Set("Action", -45);

        DayTimeWeek.SetTime(4, 0);
    }

    public void DrinkInNetBar()
    {
        if (ShowCaution(20, "Money"))
            return;
        

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitDrinkInNetBar());
    }
    IEnumerator WaitDrinkInNetBar()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        money.SetMoney(-20);
        property.Set("Action", 40);

        DayTimeWeek.SetTime(0, 30);
    }

    public void PartTimeJobInNetBar()
    {
        // The reward is fixed at click time, before the gates run, and passed to the coroutine.
        // This local shadows the money field.
        int money = ActionData.NetBarJobMoney();
        if (ShowCaution(20, "Itelligence"))
            return;
        if(ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(90, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitPartTimeJobInNetBar(money));
        RandomShowAD();
    }
    IEnumerator WaitPartTimeJobInNetBar(int money)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        // The field must be named through this, because the parameter named money is the reward.
        this.money.SetMoney(money);
        property.Set("Clean", -45);
        property.Set("Healthy", -4);
        property.Set("Action", -90);

        DayTimeWeek.SetTime(6, 0);
    }
    //---------------------------------------------------------Part Time
    public void FindFood()
    {
        if (ShowCaution(10, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitFindFood());
    }
    IEnumerator WaitFindFood()
    {
        yield return new WaitForSeconds(timeForShow);
        property.Set("Action", -10);
        // Random.Range(1, 3) yields 1 or 2, so each branch has even odds. The good branch passes
        // -10 and then +60 for Action, while the bad one passes -5 for Healthy and shows the
        // special chat.
        if (Random.Range(1, 3) == 1)
        {
            property.Set("Healthy", 1);
            property.Set("Action", 60);
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        }
        else
        {
            property.Set("Healthy", -5);
            ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
        }

        property.Set("Clean", -10);
        DayTimeWeek.SetTime(1, 0);
    }
    //--------------------------------------------------------------------Business
    public void OpenNetBarGame()
    {
        int nowTimeH = DayTimeWeek.GetTime_H();
        string nowWeek = DayTimeWeek.GetWeek();
        // Allowed only on the day at DayTimeWeek.Weeks[5], from hour 14 through hour 17. It opens
        // the NetBarGame panel in place of this list, with no flash or delay.
        if (nowWeek == DayTimeWeek.Weeks[5] && (nowTimeH >= 14 && nowTimeH < 18))
        {
            NetBarGame.GetComponent<NetBarGameEvent>().ifSpread = true;
            gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        }
        else
            CautionCanvas.ShowCaution(CautionCanvas_Go, "时间未到！");
    }
    public void ConfirmNetBarGame()
    {
        if (ShowCaution(50, "Money"))
            return;
        if (ShowCaution(50, "Action"))
            return;

        Instantiate(FlashAfterAcitve);
        // This closes the NetBarGame panel, not the parent list.
        NetBarGame.GetComponent<NetBarGameEvent>().ifSpread = false;
        StartCoroutine(WaitConfirmNetBarGame());
    }
    IEnumerator WaitConfirmNetBarGame()
    {
        yield return new WaitForSeconds(timeForShow);
        // The 50 entry fee is taken before any prize, so the no-place result still costs 50.
        money.SetMoney(-50);

        // Home, read after the delay, picks the tier: 50 or less gets nothing; 51 to 100 gets
        // NetBarGameMoney50; 101 to 200 gets NetBarGameMoney100; 201 to 550 gets
        // NetBarGameMoney200; above 550 gets NetBarGameMoney500. For example, Home of 150 earns
        // the third-place prize.
        if (Property.Get("Home") <= 50)
            CautionCanvas.ShowCaution(CautionCanvas_Go, "未获得名次再接再厉！");
        else if (Property.Get("Home") <= 100 && Property.Get("Home") > 50)
        {
            int i4 = ActionData.NetBarGameMoney50();
            CautionCanvas.ShowCaution(CautionCanvas_Go, "恭喜获得鼓励奖奖金￥" + i4 + "!");
            money.SetMoney(i4);
        }
        else if (Property.Get("Home") <= 200 && Property.Get("Home") > 100)
        {
            int i3 = ActionData.NetBarGameMoney100();
            money.SetMoney(i3);
            CautionCanvas.ShowCaution(CautionCanvas_Go, "恭喜获得第三名获得奖金￥" + i3 + "!");
        }
        else if (Property.Get("Home") <= 550 && Property.Get("Home") > 200)
        {
            int i2 = ActionData.NetBarGameMoney200();
            money.SetMoney(i2);
            CautionCanvas.ShowCaution(CautionCanvas_Go, "恭喜获得第二名获得奖金￥" + i2 + "!!");
        }
        else if (Property.Get("Home") > 550)
        {
            int i1 = ActionData.NetBarGameMoney500();
            money.SetMoney(i1);
            CautionCanvas.ShowCaution(CautionCanvas_Go, "恭喜获得第一名获得奖金￥" + i1 + "!!!");
        }
        property.Set("Action", -50);

        DayTimeWeek.SetTime(4, 0);
    }
    //-------------------------------------------------------------------SpectialStoryLine
    public void CommunicateASong()
    {
        if (ShowCaution(50, "Home"))
            return;
        if (ShowCaution(10, "Action"))
            return;

        // This story branch plays no audio.
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitCommunicateASong());
    }
    IEnumerator WaitCommunicateASong()
    {
        yield return new WaitForSeconds(timeForShow);

        // The chat variant is chosen before the +3. A score of 10 shows the ordinary chat and then
        // becomes 13, while 11 shows the special one.
        if (Feeling.Get("Feeling_ASong") <= 10)
            ChatImage.ShowChat(ChatImageCanvas, "阿怂", false, chatText, specialChatText);
        else
            ChatImage.ShowChat(ChatImageCanvas, "阿怂", true, chatText, specialChatText);

        Feeling.Set("Feeling_ASong", 3);
        property.Set("Action", -10);

        DayTimeWeek.SetTime(1, 0);

        // The past event needs ASongPastEvent in PlayerPrefs to be 0 and the score, after the +3,
        // to be at least 20. Then a Random.Range(1, 6) roll opens it with odds 1 in 5.
        if (PlayerPrefs.GetInt("ASongPastEvent") == 0 && Feeling.Get("Feeling_ASong") >= 20)
            if (Random.Range(1, 6) == 1)
                ASongPastEvent.GetComponent<EventPanel>().isClose = false;
    }
    public void SendDrinkASong()
    {
        // Needs Home of at least 50 and 25 in cash.
        if (ShowCaution(50, "Home"))
            return;
        if (ShowCaution(25, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitSendDrinkASong());
    }
    IEnumerator WaitSendDrinkASong()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "阿怂", false, chatText, specialChatText);
        Feeling.Set("Feeling_ASong", 3);

        money.SetMoney(-20);

        DayTimeWeek.SetTime(0, 30);
    }

    public void PlayWithASong()
    {
        // The feeling gate of 50 runs first, before the Home, cash and Action gates.
        if (ShowCautionForFeeling("Feeling_ASong", 50))
            return;

        if (ShowCaution(80, "Home"))
            return;
        if (ShowCaution(25, "Money"))
            return;
        if (ShowCaution(30, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitPlayWithASong());
    }
    IEnumerator WaitPlayWithASong()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "阿怂", false, chatText, specialChatText);
        Feeling.Set("Feeling_ASong", 5);

        property.Set("Home", 2);
        property.Set("Action", -30);
        property.Set("Healthy", -2);
        property.Set("Clean", -15);
        money.SetMoney(-25);

        DayTimeWeek.SetTime(2, 0);
    }
    //-------------------------------------------------------------------------------Computer
    public void DevelopBtn()
    {
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        // Developing needs the computer durable and 60 Action. The coroutine then calls
        // Develop.SetProgress once per session.
        if (ShowCaution(60, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitDevelop());
        RandomShowAD();
    }
    IEnumerator WaitDevelop()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -60);
        property.Set("Healthy", -3);
        property.Set("Itelligence", 2);
        Durable.SetDurableReduce("ComputerDurable");
        Develop.SetProgress();

        property.Set("Clean", -15);

        DayTimeWeek.SetTime(4, 0);
    }
    //-------------------------------------------------------------------------Hospital
    public void Cure()
    {
        // The price is fixed at click time and passed to WaitCure, so the amount charged is the
        // amount the cash gate tested.
        int money = ActionData.CureMoney();
        if (ShowCaution(50, "Action"))
            return;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitCure(money));
    }
    IEnumerator WaitCure(int money)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        // The parameter holds a positive price, so it is negated to charge it to the money field.
        this.money.SetMoney(-money);
        property.Set("Action", -50);
        property.Set("Healthy", 25);
        property.Set("Clean", -25);

        DayTimeWeek.SetTime(3, 0);
    }
    //---------------------------------------------------------------------------LazyLife
    public void WatchTV()
    {
        // Watching TV uses up the same ComputerDurable as developing, playing, streaming and
        // publishing.
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(25, "Action"))
            return;

        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitWatchTV());
    }
    IEnumerator WaitWatchTV()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -25);
        property.Set("Home", 5);
        property.Set("Itelligence", 1);
        property.Set("Healthy", -2);
        Durable.SetDurableReduce("ComputerDurable");

        DayTimeWeek.SetTime(3, 0);
    }

    public void PlayGame()
    {
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(45, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitPlayGame());
    }
    IEnumerator WaitPlayGame()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -45);
        property.Set("Home", 8);
        property.Set("Healthy", -3);
        property.Set("Clean", -10);
        Durable.SetDurableReduce("ComputerDurable");

        DayTimeWeek.SetTime(4, 0);

        // A 1-in-10 roll opens the bad-temper event.
        if (Random.Range(1, 11) == 1)
            BadTemperEvent.GetComponent<EventPanel>().isClose = false;
    }

    public void Live()
    {
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(80, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitLive());
        RandomShowAD();
    }
    IEnumerator WaitLive()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        // The gift amount is read before the fan and live-count updates, then credited and shown
        // in the caution below.
        int price = LiveAndFans.LivePrice();
        money.SetMoney(price);
        LiveAndFans.SetFansAmount();
        LiveAndFans.SetLiveTimes();
        property.Set("Action", -80);
        property.Set("Healthy", -4);
        property.Set("Clean", -15);
        Durable.SetDurableReduce("ComputerDurable");

        DayTimeWeek.SetTime(4, 0);

        CautionCanvas.ShowCaution(CautionCanvas_Go, "这次直播获得礼物"+ price +"!");

        // Random.Range(1, 31) opens the rich-man event with odds 1 in 30.
        if (Random.Range(1, 31) == 1)
            RichManForLiveEvent.GetComponent<EventPanel>().isClose = false;

    }

    public void PublishGame()
    {
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(40, "Action"))
            return;

        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitPublishGame());
    }
    IEnumerator WaitPublishGame()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -40);
        property.Set("Clean", -15);
        Durable.SetDurableReduce("ComputerDurable");
        // Progress is cleared and the game count updated before the sale total is read. The local
        // money shadows the field, hence this.money.
        Develop.SetProgressToZero();
        Develop.SetGameAmount();
        int money = Develop.SoldMoneyAll();
        this.money.SetMoney(money);

        DayTimeWeek.SetTime(4, 0);

        CautionCanvas.ShowCaution(CautionCanvas_Go, "卖出游戏获得￥" + money + "!");


        // A 1-in-10 roll after the sale opens the follow-up event.
        if (Random.Range(1, 11) == 1)
            TencentChanceEvent.GetComponent<EventPanel>().isClose = false;
    }

    public void Sing()
    {
        // The pay is fixed at click time. After that, the gates are hours 18 and 19, Music of at
        // least 100, Healthy of at least 50 and Action of at least 80.
        int money = ActionData.SingMoney();
        if (ShowCautionForTime(18, 20))
            return;
        if (ShowCaution(100, "Music"))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(80, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitSing(money));
        RandomShowAD();
    }
    IEnumerator WaitSing(int money)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -80);
        property.Set("Music", 2);
        property.Set("Healthy", -3);
        property.Set("Clean", -30);
        this.money.SetMoney(money);

        DayTimeWeek.SetTime(4, 0);
    }
    //-------------------------------------------------------------------------Drink
    public void DrinkInWineBar()
    {
        // A 100 cash gate and a 20 Action gate, matching the charges in WaitDrinkInWineBar.
        if (ShowCaution(100, "Money"))
            return;
        if (ShowCaution(20, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitDrinkInWineBar());
    }
    IEnumerator WaitDrinkInWineBar()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -20);
        property.Set("Music", 1);
        property.Set("Healthy", -2);
        property.Set("Clean", -15);
        property.Set("Wine", 5);
        money.SetMoney(-100);

        DayTimeWeek.SetTime(2, 0);

        // A 1-in-10 roll opens the drunk-fight event.
        if (Random.Range(1, 11) == 1)
            FightAfterDrunkEvent.GetComponent<EventPanel>().isClose = false;
    }

    public void DrinkInHome()
    {
        if (Durable.IfHaveDurable("WineDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(15, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitDrinkInHome());
    }
    IEnumerator WaitDrinkInHome()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -15);
        property.Set("Healthy", -2);
        property.Set("Clean", -5);
        property.Set("Wine", 2);
        Durable.SetDurableReduce("WineDurable");

        DayTimeWeek.SetTime(2, 0);
    }

    //--------------------------------------------------------------------------Eat
    public void EatInWineBar()
    {
        // Meals are served from hour 18 through hour 21. There is no Action gate, and the
        // coroutine passes +95 for Action.
        if (ShowCautionForTime(18, 22))
            return;
        if (ShowCaution(70, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitEatInWineBar());
    }
    IEnumerator WaitEatInWineBar()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", 95);
        property.Set("Healthy", 1);
        property.Set("Clean", -10);
        property.Set("Music", 1);
        money.SetMoney(-70);

        DayTimeWeek.SetTime(1, 0);
    }
    //---------------------------------------- Roll Dice
    public void OpenRollDiceInput()
    {

        // ShowCautionForTime(20, 21) allows only hour 20. The handler swaps this list for the
        // stake input panel without a flash.
        if (ShowCautionForTime(20, 21))
            return;
        if (ShowCaution(5, "Action"))
            return;

        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        VerticalLayOut_rollDiceInput.GetComponent<ShowVerticalLayOut>().ifSpread = true;



    }
    public void RollDice()
    {
        // Empty, non-numeric or out-of-range text is taken as no stake.
        int m;
        if (!int.TryParse(RollDiceInput.text, out m) || m <= 0)
            return;
        // The parsed stake must be covered by current cash.
        if (ShowCaution(m, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitRollDice(m));

    }
    IEnumerator WaitRollDice(int money)
    {
        yield return new WaitForSeconds(timeForShow);
        // The stake is taken before the roll. The branches below then pay back twice the stake on
        // a win, refund the stake on a tie or keep it on a loss.
        this.money.SetMoney(-money);
        
        int diceA = RandomDice();
        int diceB = RandomDice();
        // The house die gets +3 and is capped at 36, so it lands between 9 and 36. Any house roll
        // of 33 or more becomes 36, which the player can only tie. For example, player 30 against
        // a house roll of 26 (29) wins.
        diceB += 3;
        if (diceB >= 36)
            diceB = 36;

        property.Set("Action", -5);

        DayTimeWeek.SetTime(0, 10);

        string diceShow = "你扔出：" + diceA + "\n大叔扔出：" + diceB + "\n";

        // With a 50 stake, a win nets +50 (−50 then +100), a loss nets −50 and a tie nets 0. The
        // three ifs are mutually exclusive, so exactly one runs.
        if (diceA > diceB)
        {
            ChatImage.ShowChat(ChatImageCanvas, "大叔", false, chatText, specialChatText);
            this.money.SetMoney(money*2);
            CautionCanvas.ShowCaution(CautionCanvas_Go, diceShow + "你赢了！");
        }   
        if (diceA < diceB)
        {
            ChatImage.ShowChat(ChatImageCanvas, "大叔", true, chatText, specialChatText);
            CautionCanvas.ShowCaution(CautionCanvas_Go, diceShow + "你输了！");
        }  
        if (diceA == diceB)
        {
            this.money.SetMoney(money);
            CautionCanvas.ShowCaution(CautionCanvas_Go, diceShow + "打平！");
        }
            
    }

    private int RandomDice()
    {
        // The int overload excludes its upper bound, so 36 + 1 makes 36 a possible result: 6 to 36
        // inclusive.
        return Random.Range(6,36 + 1);
    }
    //------------ A Mei
    
    public void Joke()
    {
        // Needs Cham of at least 50 and Action of at least 5.
        if (ShowCaution(50, "Cham"))
            return;
        if (ShowCaution(5, "Action"))
            return;

        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitJoke());
    }
    IEnumerator WaitJoke()
    {
        yield return new WaitForSeconds(timeForShow);
        property.Set("Action", -5);
        // Values 1 to 3 are possible, so 1 time in 3 the joke fails, costs 1 point of Feeling_AMei
        // and shows the special chat. Otherwise it adds 3.
        if (Random.Range(1, 4) == 1)
        {
            ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
            Feeling.Set("Feeling_AMei", -1);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
            Feeling.Set("Feeling_AMei", 3);
        }
        

        DayTimeWeek.SetTime(0, 30);
    }

    public void DrinkForAMei()
    {
        // Gate order is Cham, Wine, Feeling_AMei of at least 20, then 100 in cash. There is no
        // Action gate.
        if (ShowCaution(50, "Cham"))
            return;
        if (ShowCaution(50, "Wine"))
            return;
        if (ShowCautionForFeeling("Feeling_AMei", 20))
            return;
        if (ShowCaution(100, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitDrinkForAMei());
    }
    IEnumerator WaitDrinkForAMei()
    {
        yield return new WaitForSeconds(timeForShow);
        money.SetMoney(-100);
        ChatImage.ShowChat(ChatImageCanvas, "阿梅", false, chatText, specialChatText);
        Feeling.Set("Feeling_AMei", 5);

        DayTimeWeek.SetTime(0, 30);
    }

    public void KTV()
    {
        // Five gates in order: Cham 50, Wine 50, Feeling_AMei 50, cash 250 and Action 60.
        if (ShowCaution(50, "Cham"))
            return;
        if (ShowCaution(50, "Wine"))
            return;
        if (ShowCautionForFeeling("Feeling_AMei", 50))
            return;
        if (ShowCaution(250, "Money"))
            return;
        if (ShowCaution(60, "Action"))
            return;

        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitKTV());
    }
    IEnumerator WaitKTV()
    {
        yield return new WaitForSeconds(timeForShow);
        property.Set("Action", -60);
        property.Set("Wine", 5);
        property.Set("Music", 5);
        property.Set("Healthy", -2);
        property.Set("Clean", -30);
        money.SetMoney(-250);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        Feeling.Set("Feeling_AMei", 5);

        DayTimeWeek.SetTime(3, 0);

        // The score is checked after the +5. At 70 or more, the event opens with no random roll,
        // but only on the days at Weeks[0], Weeks[2] or Weeks[4].
        if(Feeling.Get("Feeling_AMei") >= 70)
        {
            string nowWeek = DayTimeWeek.GetWeek();
            if (nowWeek == DayTimeWeek.Weeks[0] || nowWeek == DayTimeWeek.Weeks[2] || nowWeek == DayTimeWeek.Weeks[4])
                AMeiEvent.GetComponent<EventPanel>().isClose = false;
            
        }
    }
    //------------------------------------------------------NaRoad
    public void BasketBall()
    {
        if (Durable.IfHaveDurable("BasketBallDurable", CautionCanvas_Go))
            return;
        // Courts are usable from hour 8 through hour 17.
        if (ShowCautionForTime(8, 18))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(80, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBasketBall());
    }
    IEnumerator WaitBasketBall()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -80);
        property.Set("MaxAction", 1);
        property.Set("Strength", 2);
        property.Set("Healthy", 3);
        property.Set("Clean", -50);
        Durable.SetDurableReduce("BasketBallDurable");

        DayTimeWeek.SetTime(2, 0);
    }

    public void ReadInLibrary()
    {
        // Reading is allowed from hour 9 through hour 14, even though GoLibrary admits the player
        // until hour 17.
        if (ShowCautionForTime(9, 15))
            return;
        if (ShowCaution(25, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitReadInLibrary());
    }
    IEnumerator WaitReadInLibrary()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -25);
        property.Set("Itelligence", 5);
        property.Set("Clean", -10);
        Feeling.Set("Feeling_Na", 1);

        DayTimeWeek.SetTime(3, 0);

        // Each library visit adds 1 to Feeling_Na, then a 1-in-10 roll may open the help event.
        if(Random.Range(1, 11) == 1)
            NaNeedHelpEvent.GetComponent<EventPanel>().isClose = false;
    }

    public void ChatWithNa()
    {
        // ShowCautionForTime(12, 13) allows only hour 12.
        if (ShowCautionForTime(12, 13))
            return;
        if (ShowCaution(30, "Cham"))
            return;
        if (ShowCaution(50, "Itelligence"))
            return;
        if (ShowCaution(10, "Action"))
            return;

        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitChatWithNa());
    }
    IEnumerator WaitChatWithNa()
    {
        yield return new WaitForSeconds(timeForShow);
        // As with the other talk actions, the variant depends on the score before its +3 is added.
        if (Feeling.Get("Feeling_Na") <= 10)
            ChatImage.ShowChat(ChatImageCanvas, "娜", false, chatText, specialChatText);
        else
            ChatImage.ShowChat(ChatImageCanvas, "娜", true, chatText, specialChatText);
        property.Set("Action", -10);
        Feeling.Set("Feeling_Na", 3);

        DayTimeWeek.SetTime(1, 0);
    }

    public void SeeMovie()
    {
        // The feeling gate of 50 is checked before the day. Only then does the day need to be
        // Weeks[5] or Weeks[6] and the hour 13 or 14.
        if (ShowCautionForFeeling("Feeling_Na", 50))
            return;
        string nowWeek = DayTimeWeek.GetWeek();
        if (!(nowWeek == DayTimeWeek.Weeks[5] || nowWeek == DayTimeWeek.Weeks[6]))
        {
            CautionCanvas.ShowCaution(CautionCanvas_Go, "时间未到！");
            return;
        }

        if (ShowCautionForTime(13, 15))
            return;
        if (ShowCaution(30, "Cham"))
            return;
        if (ShowCaution(50, "Itelligence"))
            return;
        if (ShowCaution(25, "Action"))
            return;
        if (ShowCaution(80, "Money"))
            return;

        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitSeeMovie());
    }
    IEnumerator WaitSeeMovie()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "娜", false, chatText, specialChatText);
        property.Set("Action", -25);
        Feeling.Set("Feeling_Na", 5);
        property.Set("Itelligence", 2);
        property.Set("Clean", -20);
        money.SetMoney(-80);

        DayTimeWeek.SetTime(2, 0);
    }

    public void ShowerOut()
    {
        // The only gate is 100 in cash. The coroutine passes +80 for Action and +100 for Clean.
        if (ShowCaution(100, "Money"))
            return;

        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitShowerOut());
    }
    IEnumerator WaitShowerOut()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", 80);
        property.Set("Healthy", 3);
        property.Set("Clean", 100);
        money.SetMoney(-100);

        DayTimeWeek.SetTime(2, 0);
    }


    //Common------------------------------------------------------------------------------------------------
    public void SmallSleep()
    {
        // Napping has no gates at all and plays its audio after the delay.
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        StartCoroutine(WaitSmallSleep());
    }
    IEnumerator WaitSmallSleep()
    {
        yield return new WaitForSeconds(timeForShow);
        PlayAudio();
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", 15);
        property.Set("Clean", -2);

        DayTimeWeek.SetTime(1, 0);
    }

    public void OpenLoanInput()
    {
        // Loans are offered from hour 10 through hour 15, and the handler swaps this list for the
        // amount input panel.
        if (ShowCautionForTime(10, 16))
            return;
        if (ShowCaution(10, "Action"))
            return;

        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        VerticalLayOut_LoanInput.GetComponent<ShowVerticalLayOut>().ifSpread = true;
    }
    /// <summary>
    /// Like the dice stake, an amount that is not a positive integer returns without effect.
    /// </summary>
    public void LoanAction()
    {
        int i;
        if (!int.TryParse(LoanInput.text, out i) || i <= 0)
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitLoanAction(i));
        // The loan state and amount are written at click time, 0.8 s before WaitLoanAction credits
        // the cash. RepayLoan later charges the LoanValue stored here.
        Loan.Set("IfLoaning", Loan.isLoaning);
        Loan.Set("LoanValue", i);
    }
    IEnumerator WaitLoanAction(int money)
    {
        yield return new WaitForSeconds(timeForShow);
        this.money.SetMoney(money);
        property.Set("Action", -10);

        DayTimeWeek.SetTime(0, 30);

        ChatImage.ShowChat(ChatImageCanvas, "老大", false, chatText, specialChatText);

    }

    public void RepayLoan()
    {
        
        // Repayment needs the full stored LoanValue in cash. This class has no partial repayment.
        int value = Loan.Get("LoanValue");
        if (ShowCaution(value, "Money"))
        {
            // A shortfall shows both the cash caution from ShowCaution and the lender's special
            // chat.
            ChatImage.ShowChat(ChatImageCanvas, "老大", true, chatText, specialChatText);
            return;
        }

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitRepayLoan(value));

    }
    IEnumerator WaitRepayLoan(int money)
    {
        yield return new WaitForSeconds(timeForShow);
        this.money.SetMoney(-money);

        ChatImage.ShowChat(ChatImageCanvas, "老大", false, chatText, specialChatText);

        // The loan is cleared only after the cash has been taken.
        Loan.SetNoLoan();

    }

    public void BodyGuard()
    {
        int strength = Property.Get("Strength");
        int feeling = Feeling.Get("Feeling_DaSao");
        // The pay and feeling gain use Strength and Feeling_DaSao at click time, before any gate.
        // Strength 180 with feeling 12 gives 200 + 18 + 12 = 230 in pay. Integer division then
        // gives a gain of 1 + 180 / 100 = 2.
        int getMoney = 200 + (strength / 10) + feeling;
        int feelingGet = 1 + strength / 100;
        // Allowed from hour 10 through hour 16. After that come Strength of at least 150, Healthy
        // of at least 80 and Action of at least 90.
        if (ShowCautionForTime(10, 17))
            return;
        if (ShowCaution(150, "Strength"))
            return;
        if (ShowCaution(80, "Healthy"))
            return;
        if (ShowCaution(90, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBodyGuard(getMoney, feelingGet));
        RandomShowAD();
    }
    IEnumerator WaitBodyGuard(int money,int feeling)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        this.money.SetMoney(money);
        property.Set("Clean", -70);
        property.Set("Strength", 2);
        property.Set("Action", -90);
        Feeling.Set("Feeling_DaSao", feeling);
        CautionCanvas.ShowCaution(CautionCanvas_Go, "老大奖赏了你" + money + "!");
        DayTimeWeek.SetTime(5, 0);

        // Random.Range(1, 16) opens the struggle event with odds 1 in 15.
        if (Random.Range(1, 16) == 1)
            EndLessStrugleEvent.GetComponent<EventPanel>().isClose = false;
    }

    public void BuyVegetable()
    {
        // Each Buy handler fixes a price, gates cash on it and hands WaitBuy the price, a durable
        // key and a unit count. Vegetables give 1 food unit for 20, while meat gives 3 for 55.
        int money = 20;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "FoodDurable", 1));
    }

    public void BuyMeat()
    {
        int money = 55;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "FoodDurable", 3));
    }

    public void BuyCatFood()
    {
        int money = 80;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "CatFoodDurable", 8));
    }

    public void BuyToothPaste()
    {
        int money = 20;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "ToothPasteDurable", 20));
    }

    public void BuyWine()
    {
        int money = 80;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "WineDurable", 3));
    }

    public void BuyGuitar()
    {
        int money = 350;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "GuitarDurable", 80));
    }

    /// <summary>
    /// Shares the GuitarDurable key with BuyGuitar and differs only in price and units: 600 for
    /// 2500 against 80 for 350.
    /// </summary>
    public void BuyGuitar2()
    {
        int money = 2500;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "GuitarDurable", 600));
    }

    public void BuyBed1()
    {
        int money = 500;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "BedDurable", 70));
    }

    public void BuyBed2()
    {
        // The same BedDurable key as BuyBed1, with 300 units for 2000 against 70 for 500.
        int money = 2000;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "BedDurable", 300));
    }

    public void BuyShower()
    {
        int money = 50;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "ShowerDurable", 20));
    }

    public void BuyComputer1()
    {
        int money = 3000;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "ComputerDurable", 100));
    }

    public void BuyComputer2()
    {
        // The same ComputerDurable key as BuyComputer1, with 700 units for 20000 against 100 for
        // 3000.
        int money = 20000;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "ComputerDurable", 700));
    }

    public void BuyMobile1()
    {
        int money = 2000;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "MobileDurable", 60));
    }

    public void BuyMobile2()
    {
        // The same MobileDurable key as BuyMobile1, with 200 units for 6000 against 60 for 2000.
        int money = 6000;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "MobileDurable", 200));
    }

    public void BuyDumbbell()
    {
        int money = 70;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "DumbbellDurable", 100));
    }

    public void BuyTreadmill()
    {
        int money = 2000;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "TreadmillDurable", 100));
    }

    public void BuyComicBook()
    {
        int money = 20;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "ComicBookDurable", 20));
    }

    public void BuyCodingBook()
    {
        int money = 50;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "CodingBookDurable", 25));
    }
    public void BuyMusicBook()
    {
        int money = 50;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "MusicBookDurable", 25));
    }

    public void BuyBasketBall()
    {
        int money = 150;
        if (ShowCaution(money, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money, "BasketBallDurable", 45));
    }

    IEnumerator WaitBuy(int money, string DurableKey, int DurableValue)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        this.money.SetMoney(-money);
        // Adds the units to the durable key passed in. Every purchase then advances the clock only
        // (0, 5).
        Durable.SetDuraleAdd(DurableKey, DurableValue);

        DayTimeWeek.SetTime(0, 5);
    }
    //--------------------------------------------Selling
    public void Selling()
    {
        int intelligence = Property.Get("Itelligence");
        int money = 100;
        // Integer division and the exclusive upper bound set the count. Itelligence 160 gives
        // Random.Range(0, 3), so 0, 1 or 2 devices. Like the other values, the count is fixed at
        // click time, before the gates.
        int amount = Random.Range(0, (intelligence / 50));
        if (ShowCautionForTime(10, 15))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(85, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        // The pay is 100 per device, so 2 devices pay 200 and 0 devices pay nothing while still
        // costing the stats.
        StartCoroutine(WaitSelling(money * amount, amount));
        RandomShowAD();
    }
    IEnumerator WaitSelling(int money,int amount)
    {
        yield return new WaitForSeconds(timeForShow);
        // One device or none shows the ordinary chat, and two or more show the special one.
        if(amount <= 1)
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        else
            ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
        this.money.SetMoney(money);
        property.Set("Clean", -40);
        property.Set("Itelligence", 1);
        property.Set("Healthy", -3);
        property.Set("Action", -85);
        CautionCanvas.ShowCaution(CautionCanvas_Go, "你今天卖出了" + amount + "个设备,获得了￥" + money + "!");
        DayTimeWeek.SetTime(5, 0);
    }

    public void DrinkCola()
    {
        // Cola costs 6 and needs no Action. The coroutine passes +40 for Action and advances the
        // clock half an hour.
        if (ShowCaution(6, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitDrinkCola());
    }
    IEnumerator WaitDrinkCola()
    {
        yield return new WaitForSeconds(timeForShow);

        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        money.SetMoney(-6);
        property.Set("Action", 40);
        property.Set("Healthy", -1);

        DayTimeWeek.SetTime(0, 30);
    }

    /// <summary>
    /// For the given key, the current value must be at least value. Equal passes, so Action 70
    /// clears a 70 gate. A lower value shows a caution and returns true. A key that matches no case
    /// falls through to the final return true with no message, so a mistyped key blocks the action
    /// silently.
    /// </summary>
    private bool ShowCaution(int value, string switchKey)
    {
        // The required amount with an exclamation mark, appended to the stat messages. The Action
        // and Money messages do not use it.
        string t = value + "!";
        switch (switchKey)
        {
            case "Strength":
                if (Property.Get("Strength") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要力量" + t);
                    return true;
                }
                else
                    return false;
            case "Itelligence":
                if (Property.Get("Itelligence") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要智慧" + t);
                    return true;
                }
                else
                    return false;         
            case "Cham":
                if (Property.Get("Cham") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要魅力" + t);
                    return true;
                }
                else
                    return false;
            case "Wine":
                if (Property.Get("Wine") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要酒量" + t);
                    return true;
                }
                else
                    return false;     
            case "Home":
                if (Property.Get("Home") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要宅" + t);
                    return true;
                }
                else
                    return false;          
            case "Music":
                if (Property.Get("Music") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要音乐" + t);
                    return true;
                }
                else
                    return false;    
            case "Action":
                if (Property.Get("Action") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "没有力气做这个！");
                    return true;
                }
                else
                    return false;
            case "Healthy":
                if (Property.Get("Healthy") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要健康" + t);
                    return true;
                }
                else
                    return false;
            // Cash is read through the static MoneyProperty.GetMoney, not through Property.Get.
            case "Money":
                if (MoneyProperty.GetMoney() < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "你太穷了！");
                    return true;
                }
                else
                    return false;
        }
        return true;
    }
    private bool ShowCautionForFeeling(string feelingPerson , int value)
    {
        string t = value + "!";
        // The same rule as ShowCaution: a score equal to value passes, and a lower one shows a
        // caution and returns true.
        if (Feeling.Get(feelingPerson) < value)
        {
            CautionCanvas.ShowCaution(CautionCanvas_Go, "需要好感度" + t);
            return true;
        }
        else
            return false;
    }

    private bool ShowCautionForTime(int minTime, int maxTime)
    {
        int nowTimeH = DayTimeWeek.GetTime_H();
        // The allowed hours are minTime up to but not including maxTime. When maxTime is below
        // minTime, the window wraps midnight: (20, 2) allows 20 to 23 and 0 to 1. When the two are
        // equal, the else branch blocks every hour.
        if (maxTime < minTime)
        {
            if(nowTimeH >= maxTime && nowTimeH < minTime)
            {
                CautionCanvas.ShowCaution(CautionCanvas_Go, "时间未到！");
                return true;
            }
            return false;
        }
        else
        {
            // With (10, 20), hour 9 and hour 20 are blocked, while 10 through 19 pass.
            if (nowTimeH >= maxTime || nowTimeH < minTime)
            {
                CautionCanvas.ShowCaution(CautionCanvas_Go, "时间未到！");
                return true;
            }
            return false;
        }
    }
    private void PlayAudio()
    {
        // Nothing plays without an AudioSource on this same object or with an empty clips array.
        // Random.Range(0, clips.Length) picks any index from 0 to Length − 1.
        if (gameObject.GetComponent<AudioSource>() && clips.Length > 0)
        {
            gameObject.GetComponent<AudioSource>().clip = clips[Random.Range(0, clips.Length)];
            gameObject.GetComponent<AudioSource>().Play();
        }
    }

    private void RandomShowAD()
    {
        // Random.Range(1, 50) yields 1 to 49, so an ad shows on about 1 call in 49.
        if (Random.Range(1, 50) == 1 )
        {
            AdvertiseMent.ShowNormalAD();
        }
    }
}
