/*
 * Runs each game feature end to end. Every test starts a fresh save with Game.New, whose key/value
 * pairs are written to PlayerPrefs before the Home scene is built. It then issues commands through
 * Game.Run and checks three things: the returned screen text, PlayerPrefs values read with
 * Game.Get, and whether named objects are shown. PlayerPrefs, the player loop and the DayTimeWeek
 * flags are static and shared, so the tests depend on the assembly-wide setting in Game.cs that
 * turns off parallel runs. Most tests pass IfNewPlayer 1 so that the first-time phone call of
 * Job24 never appears.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of shared/JOBS.md, through the scene that the example builds.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Game.Find returns the newest object with the name, and this throws a NullReferenceException
    /// when none exists.
    /// </summary>
    static Text Label(string name)
    {
        return Game.Find(name).GetComponent<Text>();
    }

    [Fact]
    public void Job01_ClockAndCalendar()
    {
        // With no keys at all, the save starts on day 1 at 08:00 on a Monday, and those defaults
        // are what later tests build on.
        Game.New();
        string screen = Host.Screen();
        Assert.Contains("Day: 第1天\nTime: 08:00\nWeek: 星期一\n", screen);
        // Starting at 22:00 on a Sunday, one Sleep is expected to cross midnight into day 2 at
        // 06:00, with the weekday wrapping to Monday.
        Game.New("Time_H", 22, "Week", "星期日", "IfNewPlayer", 1);
        screen = Game.Run("Sleep");
        Assert.Contains("Day: 第2天\nTime: 06:00\nWeek: 星期一\n", screen);
    }

    [Fact]
    public void Job02_StatsAndTheirNotices()
    {
        Game.New("IfNewPlayer", 1);
        Game.Run("CookBySelf");
        // The 体力+65 notice fits Strength ending at 1 if it started below, and the 干净-25 notice
        // matches Clean going from 100 to 75.
        Assert.Equal((100, 1, 75, 1), (Game.Get("Action"), Game.Get("Strength"), Game.Get("Clean"), Game.Get("Cham")));
        Text loss = Host.Objects().Find(g => g.name == "PropertyScrollText(Clone)" && g.GetComponent<Text>().text == "干净-25").GetComponent<Text>();
        // Only the green channel is compared, to one decimal place, because float colours seldom
        // match exactly.
        Assert.Equal(Color.green.g, loss.color.g, 1);
        Assert.Contains("PropertyScrollText(Clone): 体力+65\n", Host.Screen());
        Assert.DoesNotContain("PropertyScrollText", Game.Run("wait 1"));
    }

    [Fact]
    public void Job03_HourlyHealthRules()
    {
        Game.New("IfNewPlayer", 1, "Clean", -50);
        // Clean starts at -50, so one SmallSleep is expected to cost a point of health, taking it
        // from 100 to 99, and to raise the dirt warning.
        string screen = Game.Run("SmallSleep");
        Assert.Equal(99, Game.Get("Healthy"));
        Assert.Contains("CautionText: 你太脏辣！小心身体！\n", screen);
    }

    [Fact]
    public void Job04_MoneyAndRent()
    {
        Game.New("IfNewPlayer", 1);
        Assert.Contains("Money: ￥500\nRent: 房租3000\nRentRate: +20%\n", Host.Screen());
        Game.New("IfNewPlayer", 1, "Money", 5000, "Day", 29, "Time_H", 23);
        // Starting at 23:00 on day 29, the day change to 30 takes rent: 5000 - 3000 leaves 2000,
        // and rent rises 20%, so 3000 * 1.2 = 3600.
        string screen = Game.Run("SmallSleep", "wait 3");
        Assert.Equal((30, 2000, 3600), (Game.Get("Day"), Game.Get("Money"), Game.Get("Rent")));
        Assert.Contains("Money: ￥2000\nRent: 房租3600\n", screen);
        Assert.Contains("CautionText: 房租上涨了20%!\n", screen);
    }

    [Fact]
    public void Job05_Relationships()
    {
        Game.New("IfNewPlayer", 1, "Feeling_Na", 42);
        Assert.Contains("Feeling_Na: 42\n", Host.Screen());
        // A key that was never set reads as 0, so the unset cat feeling still shows.
        Assert.Contains("Feeling_Cat: 0\n", Host.Screen());
    }

    [Fact]
    public void Job06_HouseholdItemsWearOut()
    {
        Game.New("IfNewPlayer", 1, "FoodDurable", 0);
        string screen = Game.Run("CookBySelf");
        Assert.Contains("CautionText: 耐久不足！请去超市购买！\n", screen);
        Assert.Contains("FoodDurable: ×0\n", screen);
        // With no food durability the cooking is refused, so the clock stays at 08:00 and Clean
        // stays 100.
        Assert.Equal((8, 100), (Game.Get("Time_H"), Game.Get("Clean")));
    }

    [Fact]
    public void Job07_HomeActions()
    {
        Game.New("IfNewPlayer", 1, "ShowerTimeForClean", 14, "Clean", 20);
        string screen = Game.Run("Shower");
        // One shower is expected to take an hour (08 to 09), use one point of its 20 durability,
        // and fill Clean from 20 to 100.
        Assert.Equal((100, 80, 19, 9), (Game.Get("Clean"), Game.Get("Action"), Game.Get("ShowerDurable"), Game.Get("Time_H")));
        Assert.Contains("ChatName: 我\n", screen);
        Assert.True(Game.Shown("LeakWaterEvent"));
    }

    [Fact]
    public void Job08_PhoneContacts()
    {
        Game.New("IfNewPlayer", 1, "Time_H", 10, "Feeling_Mother", 28, "Money", 300);
        string screen = Game.Run("Chat_Mother");
        // Money of 300 counts as short of cash here, so the chat with a feeling of 28 is expected
        // to raise it by 3 and bring a ￥310 gift.
        Assert.Equal(31, Game.Get("Feeling_Mother"));
        Assert.Contains("EventText: 你在言语中透露出来囊中羞涩的感觉...老妈给发了￥310红包！\n", screen);
    }

    [Fact]
    public void Job09_MakingAndSellingAGame()
    {
        Game.New("IfNewPlayer", 1, "DevelopProGress", 95);
        string screen = Game.Run("DevelopBtn");
        Assert.Contains("DevelopProgress: 100%\nPublishBtn: PublishGame\n", screen);
        Assert.False(Game.Shown("DevelopBtn"));
        Assert.Equal(2, Game.Get("IntelligenceForPublish"));
        Game.Run("PublishBtn");
        // Money starts at 500. The sale must land within 20% of 802: (int)641.6 = 641 up to
        // (int)962.4 = 962.
        Assert.InRange(Game.Get("Money") - 500, (int)(802 * 0.8f), (int)(802 * 1.2f));
        Assert.Equal((0, 1), (Game.Get("DevelopProGress"), Game.Get("DevelopedGameAmount")));
        Assert.True(Game.Shown("DevelopBtn"));
    }

    [Fact]
    public void Job10_Streaming()
    {
        Game.New("IfNewPlayer", 1, "FansAmount", 1000, "Time_H", 20, "Music", 50);
        string screen = Game.Run("Live");
        // The gift is random, so the check recomputes it from Money and then requires the notice
        // to show that same amount.
        Assert.InRange(Game.Get("Money") - 500, 11, 106);
        Assert.Contains("CautionText: 这次直播获得礼物" + (Game.Get("Money") - 500) + "!\n", screen);
        Assert.Contains("Fans: 1050\n", screen);
        Assert.Contains("Ranking: 排名：476\n", screen);
    }

    [Fact]
    public void Job11_OtherComputerUse()
    {
        Game.New("IfNewPlayer", 1);
        Game.Run("WatchTV");
        Assert.Equal((75, 5, 1, 98, 99, 11), (Game.Get("Action"), Game.Get("Home"), Game.Get("Itelligence"), Game.Get("Healthy"), Game.Get("ComputerDurable"), Game.Get("Time_H")));
    }

    [Fact]
    public void Job12_GoingOutAndOpeningHours()
    {
        Game.New("IfNewPlayer", 1, "Time_H", 10);
        Assert.Contains("CautionText: 未营业！\n", Game.Run("GoWineBar"));
        // Writing Time_H straight into PlayerPrefs moves the clock between commands without
        // waiting. The bar is closed at 10, open at 19, and at 2 the player is expected back Home.
        PlayerPrefs.SetInt("Time_H", 19);
        Assert.StartsWith("== WineBar ==", Game.Run("GoWineBar"));
        PlayerPrefs.SetInt("Time_H", 2);
        Assert.StartsWith("== Home ==", Game.Run("wait 0"));
    }

    [Fact]
    public void Job13_NetBar()
    {
        Game.New("IfNewPlayer", 1, "Week", "星期六", "Time_H", 14, "Home", 120);
        Game.Run("OpenNetBarGame");
        Assert.True(Game.Shown("NetBarGamePrizes"));
        string screen = Game.Run("ConfirmNetBarGame");
        // Money ends 50 above the default 500, although the notice names a ￥100 prize.
        Assert.Equal(550, Game.Get("Money"));
        Assert.Contains("CautionText: 恭喜获得第三名获得奖金￥100!\n", screen);
    }

    [Fact]
    public void Job14_WineBarAndFriends()
    {
        Game.New("IfNewPlayer", 1, "Time_H", 20);
        Game.Run("OpenRollDiceInput", "RollDiceInput=100");
        Assert.True(Game.Shown("VerticalLayOut_RollDice"));
        // Seeding the generator fixes the dice, 18 against 14, so the 100 bet wins and Money goes
        // 500 to 600.
        Random.InitState(2);
        string screen = Game.Run("RollDice");
        Assert.Equal(600, Game.Get("Money"));
        Assert.Contains("CautionText: 你扔出：18 | 大叔扔出：14 | 你赢了！\n", screen);
        Game.New("IfNewPlayer", 1, "Money", 60, "Strength", 50, "Wine", 50, "Feeling_AMei", 50);
        Assert.Contains("CautionText: 你太穷了！\n", Game.Run("DrinkForAMei"));
        PlayerPrefs.SetInt("Money", 300);
        Game.Run("KTV");
        // With 60 the drink is refused. With 300, KTV leaves 50 (250 spent) and raises the feeling
        // from 50 to 55.
        Assert.Equal((50, 55), (Game.Get("Money"), Game.Get("Feeling_AMei")));
    }

    [Fact]
    public void Job15_JobsAndTown()
    {
        Game.New("IfNewPlayer", 1, "Time_H", 10, "Strength", 150, "Feeling_DaSao", 20);
        string screen = Game.Run("BodyGuard");
        // 735 is the default 500 plus the 235 reward named in the notice; the feeling and Strength
        // each gain 2.
        Assert.Equal((735, 22, 152), (Game.Get("Money"), Game.Get("Feeling_DaSao"), Game.Get("Strength")));
        Assert.Contains("CautionText: 老大奖赏了你235!\n", screen);
        Game.New("IfNewPlayer", 1, "Time_H", 10, "BasketBallDurable", 0);
        Assert.Contains("CautionText: 耐久不足！请去超市购买！\n", Game.Run("BasketBall"));
        Assert.Equal(100, Game.Get("Action"));
        Game.New("IfNewPlayer", 1, "Time_H", 13, "Week", "星期六", "Strength", 50, "Itelligence", 50, "Feeling_Na", 50, "Action", 15, "Money", 50);
        Assert.Contains("CautionText: 没有力气做这个！\n", Game.Run("SeeMovie"));
        PlayerPrefs.SetInt("Action", 100);
        // Low Action (15) is checked first, then lack of money; neither refused attempt changes
        // Money or the feeling.
        Assert.Contains("CautionText: 你太穷了！\n", Game.Run("SeeMovie"));
        Assert.Equal((50, 50), (Game.Get("Money"), Game.Get("Feeling_Na")));
    }

    [Fact]
    public void Job16_LoanOffice()
    {
        Game.New("IfNewPlayer", 1, "Time_H", 10);
        Game.Run("OpenLoanInput");
        Assert.True(Game.Shown("VerticalLayOut_Loan"));
        string screen = Game.Run("LoanInput=1000", "LoanAction");
        Assert.Equal((1500, 1, 1000), (Game.Get("Money"), Game.Get("IfLoaning"), Game.Get("LoanValue")));
        Assert.Contains("LoanBGText: 贷款金额：<color=#EC5E5EFF>￥1000</color> | 剩余：<color=#ECC253FF>30天</color>\n", screen);
        // Setting the clock to 24:00 forces the day change on the next frame, when the 1000 loan
        // grows by 4% to 1040 and a day is taken off the 30.
        DayTimeWeek.SetTime(24, 0);
        Game.Run("wait 0");
        Assert.Equal((1040, 29), (Game.Get("LoanValue"), Game.Get("LoanTime")));
        Game.Run("RepayLoan");
        // Repaying takes the full 1040 out of 1500, leaving 460, and clears the loan flags.
        Assert.Equal((460, 0, 0), (Game.Get("Money"), Game.Get("IfLoaning"), Game.Get("LoanValue")));
        Assert.False(Game.Shown("LoanBG"));
    }

    [Fact]
    public void Job17_Supermarket()
    {
        Game.New("IfNewPlayer", 1);
        Game.Run("BuyVegetable");
        // Vegetables cost 20 (500 to 480) and add one use to the default FoodDurable of 1, as the
        // refused purchase below shows.
        Assert.Equal((480, 2), (Game.Get("Money"), Game.Get("FoodDurable")));
        Game.New("IfNewPlayer", 1, "Money", 10);
        Assert.Contains("CautionText: 你太穷了！\n", Game.Run("BuyVegetable"));
        Assert.Equal((10, 1), (Game.Get("Money"), Game.Get("FoodDurable")));
    }

    [Fact]
    public void Job18_EventChoices()
    {
        Game.New("IfNewPlayer", 1, "Feeling_Mother", 31);
        // Clearing isClose makes the mother event panel open on the next frame. Confirming it is
        // then expected to add 310 to the default 500.
        Game.Find("MotherLoveEvent").GetComponent<EventPanel>().isClose = false;
        Game.Run("wait 0");
        string screen = Game.Run("MotherEventConfirm");
        Assert.Equal(810, Game.Get("Money"));
        Assert.False(Game.Shown("MotherLoveEvent"));
        Assert.Contains("ChatName: 老妈\n", screen);
    }

    [Fact]
    public void Job19_TownspeopleChats()
    {
        Game.New("IfNewPlayer", 1);
        string screen = Game.Run("NormalChat");
        Assert.Contains("ChatName: 路人\n", screen);
        // A passer-by chat is expected to advance the clock by two minutes, from 08:00 to 08:02.
        Assert.Contains("Time: 08:02\n", screen);
        Game.Run("ShowVerticalLayOutFuc");
        Assert.True(Game.Shown("VerticalLayOut_Townsperson"));
    }

    [Fact]
    public void Job20_Menus()
    {
        Game.New("IfNewPlayer", 1);
        // Marking the menu as already spread makes the toggle show the townsperson menu and hide
        // the main one; a drag is then expected to close it.
        Game.Find("VerticalLayOut").GetComponent<ShowVerticalLayOut>().ifSpread = true;
        Game.Run("ShowVerticalLayOutFuc");
        Assert.True(Game.Shown("VerticalLayOut_Townsperson"));
        Assert.False(Game.Shown("VerticalLayOut"));
        Game.Run("drag 0 0");
        Assert.False(Game.Shown("VerticalLayOut_Townsperson"));
    }

    [Fact]
    public void Job21_PopUps()
    {
        Game.New("IfNewPlayer", 1, "Money", 10);
        Assert.Contains("CautionText: 你太穷了！\n", Game.Run("BuyMeat"));
        Game.Run("Cancel");
        Assert.Null(Game.Find("CautionCanvas(Clone)"));
        Game.Run("NormalChat", "NormalChat");
        // Chatting twice must still leave a single chat canvas, so a second chat does not stack
        // another copy.
        Assert.Single(Host.Objects().FindAll(g => g.name == "ChatImageCanvas(Clone)"));
        Game.Run("Close");
        Assert.Null(Game.Find("ChatImageCanvas(Clone)"));
    }

    [Fact]
    public void Job22_PriceLabels()
    {
        Game.New("IfNewPlayer", 1, "Healthy", 45, "Day", 25);
        string screen = Host.Screen();
        // These label values depend on Healthy 45 and day 25; a change to the pricing formulas
        // shows up here first.
        Assert.Contains("CurePrice: 消耗3h/50体/￥1124\nSingPrice: 消耗4h/80体力 增加￥190\nNetBarJobPrice: 消耗6h/90体力 增加￥158\n", screen);
        Assert.Contains("1.￥520", Label("NetBarGamePrizes").text);
    }

    [Fact]
    public void Job23_GameOverAndRestart()
    {
        Game.New("IfNewPlayer", 1, "Healthy", 0, "Day", 2);
        string screen = Host.Screen();
        // Zero health on day 2 is expected to end the game at once with illness as the cause.
        Assert.Contains("Reason: 死亡原因：病死\nTime: 游戏时间：2天\n", screen);
        screen = Game.Run("RestartBtn");
        Assert.Contains("Day: 第1天\n", screen);
        Assert.Equal((0, 100), (Game.Get("GameOver"), Game.Get("Healthy")));
        Assert.False(Game.Shown("Reason"));
        Game.Run("ShowRestartImage");
        Assert.False(Game.Find<CameraMotion>().enabled);
        Game.Run("CloseRestartImage");
        // The restart image is expected to switch camera motion off while it is open and back on
        // after it closes.
        Assert.True(Game.Find<CameraMotion>().enabled);
    }

    [Fact]
    public void Job24_FirstTimePhoneCall()
    {
        Game.New();
        Assert.False(Game.Shown("ChatImage0"));
        // With no IfNewPlayer key the three intro calls appear one after another, each opened by
        // closing the previous one, and the last sets the key to 1.
        Assert.Contains("ChatImage0: ChatImage0Close\n", Game.Run("wait 1"));
        Assert.Contains("ChatImage1: ChatImage1Close\n", Game.Run("ChatImage0Close"));
        Assert.Contains("ChatImage2: ChatImage2Close\n", Game.Run("ChatImage1Close"));
        Game.Run("ChatImage2Close");
        Assert.Equal(1, Game.Get("IfNewPlayer"));
        Assert.Null(Game.Find("NewPlayer"));
        Game.New("IfNewPlayer", 1);
        Assert.Null(Game.Find("NewPlayer"));
    }

    [Fact]
    public void Job25_TheCat()
    {
        Game.New("IfNewPlayer", 1, "Feeling_Cat", 100, "Healthy", 90, "Time_H", 20);
        Quaternion turn = Game.Find("CatModel").transform.rotation;
        Random.InitState(1);
        Game.Run("Sleep");
        // Seed 1 fixes the cat's random choices, so sleeping from 20:00 with full cat feeling is
        // expected to raise Healthy from 90 to 93.
        Assert.Equal(93, Game.Get("Healthy"));
        Assert.NotEqual(turn.y, Game.Find("CatModel").transform.rotation.y);
        Assert.Contains(Game.Find("Cat").transform.position.x, new float[] { 0, 10, 20 });
    }

    [Fact]
    public void Job26_TownspeopleOnTheMap()
    {
        Game.New("IfNewPlayer", 1, "Time_H", 11);
        // The pattern requires the people list to end with the named townsperson followed only by
        // passers-by; which person appears depends on the hour and the weekday.
        Assert.Matches("people: ASong( Passerby.)*$", Host.Screen());
        PlayerPrefs.SetInt("Time_H", 18);
        Assert.Matches("people: AMei( Passerby.)*$", Game.Run("wait 0"));
        Game.New("IfNewPlayer", 1, "Week", "星期日", "Day", 10, "Time_H", 8);
        Assert.Matches("people: DaShuInWineBar( Passerby.)*$", Host.Screen());
    }

    [Fact]
    public void Job27_DayAndNight()
    {
        Game.New("IfNewPlayer", 1, "Time_H", 6, "Time_M", 0);
        Game.Run("wait 2");
        Assert.True(Game.Shown("Lamp1"));
        Quaternion sixOClock = Game.Find("Sun").transform.rotation;
        PlayerPrefs.SetInt("Time_M", 30);
        Game.Run("wait 2");
        Assert.False(Game.Shown("Lamp1"));
        // At 06:00 the lamp is on and at 06:30 it is off. The sun's x rotation must differ at
        // three decimal places between the two times.
        Assert.NotEqual(sixOClock.x, Game.Find("Sun").transform.rotation.x, 3);
    }

    [Fact]
    public void Job28_CameraPanning()
    {
        Game.New("IfNewPlayer", 1);
        Assert.Contains("camera (-10, 60, -40)", Game.Run("drag 10 0"));
        // A drag of 1000 gives -105, not -1010, so the pan is expected to stop at a limit.
        Assert.Contains("camera (-105, 60, -40)", Game.Run("drag 1000 0"));
    }

    [Fact]
    public void Job29_Adverts()
    {
        Game.New("IfNewPlayer", 1);
        Assert.True(Game.Shown("ADBtn"));
        Assert.Contains("ADResult: 体力补充完毕！\n", Game.Run("ShowAD"));
    }

    [Fact]
    public void Job30_ScreenEffectsAndLabels()
    {
        Game.New("IfNewPlayer", 1);
        Assert.Contains("Version: " + Application.version + "\n", Host.Screen());
        Assert.NotNull(Game.Find("FlashSceneStart"));
        var log = new StringWriter();
        // Game.New sends error output to TextWriter.Null, so the log is attached after it and
        // holds only what cooking writes.
        System.Console.SetError(log);
        Game.Run("CookBySelf");
        // Splitting on the marker gives one piece more than its count, hence the -1; the count
        // expected is one per frame of a second, plus one.
        Assert.Equal(Host.FramesPerSecond + 1, log.ToString().Split("x:0\n").Length - 1);
        Assert.False(Game.Find("Flash(Clone)").activeInHierarchy);
        Assert.Null(Game.Find("FlashSceneStart"));
        Game.Run("wait 1");
        Assert.Null(Game.Find("Flash(Clone)"));
    }
}
