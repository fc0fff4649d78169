/*
 * Tests the game's rules. Each test starts a fresh game with Game.New, passing PlayerPrefs key and
 * value pairs. It then drives the game through Game.Run actions or direct static calls, and reads
 * the results back with Game.Get, Game.Shown and Host.Screen. Game state lives in PlayerPrefs, so
 * tests overwrite keys with PlayerPrefs.SetInt or SetString between steps to set up the next case.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void SetTimeCarriesMinutesIntoHoursAndHoursIntoDaysAndWeekdays()
    {
        // At 8:50, adding 20 minutes gives 9:10, and crossing that one hour boundary counts as one
        // passed hour.
        Game.New("IfNewPlayer", 1, "Time_H", 8, "Time_M", 50);
        DayTimeWeek.SetTime(0, 20);
        Assert.Equal((9, 10), (DayTimeWeek.GetTime_H(), DayTimeWeek.GetTime_M()));
        Assert.Equal(1, DayTimeWeek.PassedHours());

        // At 22:00 on the Sunday string, adding 3 hours wraps to 1:00, moves the day from 1 to 2
        // and rolls the weekday over to the Monday string.
        PlayerPrefs.SetInt("Time_H", 22);
        PlayerPrefs.SetString("Week", "星期日");
        DayTimeWeek.SetTime(3, 0);
        Assert.Equal((1, 10, 2, "星期一"), (DayTimeWeek.GetTime_H(), DayTimeWeek.GetTime_M(), DayTimeWeek.GetDay(), DayTimeWeek.GetWeek()));
        // Each day-change check reports true once and then false, so a second read sees no change.
        // The Cat and LoanDay checks are separate, and PassedHoursAfter24 likewise gives 1 and
        // then 0.
        Assert.True(DayTimeWeek.TimeChangedForDay_Cat());
        Assert.False(DayTimeWeek.TimeChangedForDay_Cat());
        Assert.True(DayTimeWeek.TimeChangedForDay_LoanDay());
        Assert.Equal(1, DayTimeWeek.PassedHoursAfter24());
        Assert.Equal(0, DayTimeWeek.PassedHoursAfter24());
    }

    [Fact]
    public void FeelingChangesAreClampedToZeroAndHundred()
    {
        // 98 + 5 is capped at 100, and 3 - 5 is floored at 0.
        Game.New("IfNewPlayer", 1, "Feeling_Na", 98, "Feeling_Cat", 3);
        Feeling.Set("Feeling_Na", 5);
        Feeling.Set("Feeling_Cat", -5);
        Assert.Equal((100, 0), (Feeling.Get("Feeling_Na"), Feeling.Get("Feeling_Cat")));
    }

    [Fact]
    public void LoanSetAddsToAmountsSetsTheStateAndZeroesOtherKeys()
    {
        // LoanValue adds 40 to 1000, and a LoanTime change of -1 ends at 29. IfLoaning takes the 1
        // as given, while CanLoanOrNot ends at 0 even though 7 was passed.
        Game.New("IfNewPlayer", 1, "LoanValue", 1000, "CanLoanOrNot", 1);
        Loan.Set("LoanValue", 40);
        Loan.Set("LoanTime", -1);
        Loan.Set("IfLoaning", 1);
        Loan.Set("CanLoanOrNot", 7);
        Assert.Equal((1040, 29, 1, 0), (Game.Get("LoanValue"), Game.Get("LoanTime"), Game.Get("IfLoaning"), Game.Get("CanLoanOrNot")));
    }

    /// <summary>
    /// Finds a non-public instance method by name on the ChooseBtnController in the scene, invokes
    /// it with args and casts the result to bool. A wrong name leaves gate null, so Invoke throws.
    /// </summary>
    static bool Gate(string name, params object[] args)
    {
        MethodInfo gate = typeof(ChooseBtnController).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
        return (bool)gate.Invoke(Game.Find<ChooseBtnController>(), args);
    }

    [Fact]
    public void StatGatesPassAtTheThresholdAndRefuseBelowIt()
    {
        // An Action of 69 is one below Bodybuilding's threshold, so the action is refused with a
        // caution and Strength stays 0. At exactly 70 it passes, giving Strength 5 and spending
        // all 70 Action.
        Game.New("IfNewPlayer", 1, "Action", 69);
        Assert.Contains("CautionText: 没有力气做这个！\n", Game.Run("Bodybuilding"));
        Assert.Equal(0, Game.Get("Strength"));
        PlayerPrefs.SetInt("Action", 70);
        Game.Run("Bodybuilding");
        Assert.Equal((5, 0), (Game.Get("Strength"), Game.Get("Action")));
        // Counts caution canvases before calling ShowCaution directly. The call returns true and
        // adds no new canvas, so the count must not change.
        int cautions = Host.Objects().FindAll(g => g.name == "CautionCanvas(Clone)").Count;
        Assert.True(Gate("ShowCaution", 1, "Luck"));
        Assert.Equal(cautions, Host.Objects().FindAll(g => g.name == "CautionCanvas(Clone)").Count);
    }

    [Fact]
    public void TimeGatesKeepTheirWindowAndWrapPastMidnight()
    {
        // With the window 20 to 2, hour 1 inside the wrapped window gives false and hour 2 gives
        // true.
        Game.New("IfNewPlayer", 1, "Time_H", 1);
        Assert.False(Gate("ShowCautionForTime", 20, 2));
        PlayerPrefs.SetInt("Time_H", 2);
        Assert.True(Gate("ShowCautionForTime", 20, 2));
        // At hour 15, CleanRoom is refused with a caution and no Action is spent, so Action stays
        // at 100.
        PlayerPrefs.SetInt("Time_H", 15);
        Assert.Contains("CautionText: 时间未到！\n", Game.Run("CleanRoom"));
        Assert.Equal(100, Game.Get("Action"));
    }

    [Fact]
    public void FeelingGateRefusesBelowTheNeededFeeling()
    {
        // A feeling of 49 is one below the 50 that PlayWithASong needs, and Money stays at 500.
        Game.New("IfNewPlayer", 1, "Feeling_ASong", 49, "Home", 80);
        Assert.Contains("CautionText: 需要好感度50!\n", Game.Run("PlayWithASong"));
        Assert.Equal(500, Game.Get("Money"));
    }

    [Fact]
    public void PropertySetCapsFloorsAndDropsAsTheRulesSay()
    {
        // Action 95 + 10 gives 105, and the next +20 is capped at MaxAction 110. Healthy is capped
        // at 100, Clean may go negative (5 - 30 = -25), and Strength is floored at 0. Adding 11
        // leaves MaxAction at 110, while adding 10 raises it to 120.
        Game.New("IfNewPlayer", 1, "MaxAction", 110, "Action", 95, "Healthy", 90, "Clean", 5, "Strength", 2);
        Property property = Game.Find<Property>();
        property.Set("Action", 10);
        Assert.Equal(105, Game.Get("Action"));
        property.Set("Action", 20);
        property.Set("Healthy", 20);
        property.Set("Clean", -30);
        property.Set("Strength", -5);
        property.Set("MaxAction", 11);
        Assert.Equal((110, 100, -25, 0, 110), (Game.Get("Action"), Game.Get("Healthy"), Game.Get("Clean"), Game.Get("Strength"), Game.Get("MaxAction")));
        property.Set("MaxAction", 10);
        Assert.Equal(120, Game.Get("MaxAction"));
    }

    [Fact]
    public void CharmFollowsStrengthIntelligenceHomeAndCleanliness()
    {
        // Charm starts at 0 with these values. After the direct PlayerPrefs writes, it is only
        // checked after a "wait 0" action: -12 once Clean is -20, then -15 once Home is 30.
        Game.New("IfNewPlayer", 1, "Strength", 10, "Itelligence", 5, "Home", 3, "Clean", 5);
        Assert.Equal(0, Game.Get("Cham"));
        PlayerPrefs.SetInt("Clean", -20);
        Game.Run("wait 0");
        Assert.Equal(-12, Game.Get("Cham"));
        PlayerPrefs.SetInt("Home", 30);
        Game.Run("wait 0");
        Assert.Equal(-15, Game.Get("Cham"));
    }

    [Fact]
    public void HoursAwakePastSixteenAndLowHealthCostHealth()
    {
        // CookBySelf raises NotSleepTime from 15 to 17 without touching health. SmallSleep then
        // warns about sleepiness and takes 1 health (90 to 89).
        Game.New("IfNewPlayer", 1, "NotSleepTime", 15, "Healthy", 90);
        Game.Run("CookBySelf");
        Assert.Equal((90, 17), (Game.Get("Healthy"), Game.Get("NotSleepTime")));
        Assert.Contains("CautionText: 你应该很困啦！小心身体！\n", Game.Run("SmallSleep"));
        Assert.Equal(89, Game.Get("Healthy"));
        // A fresh game at Healthy 10 gets the low-health caution instead, and also loses 1 health.
        Game.New("IfNewPlayer", 1, "Healthy", 10);
        Assert.Contains("CautionText: 你太不健康了！小心身体！\n", Game.Run("SmallSleep"));
        Assert.Equal(9, Game.Get("Healthy"));
    }

    [Fact]
    public void NaGivesIntelligenceOnceADay()
    {
        // Two SmallSleeps starting at 23:00 with Feeling_Na 50 give only 1 intelligence.
        Game.New("IfNewPlayer", 1, "Feeling_Na", 50, "Time_H", 23);
        Game.Run("SmallSleep", "SmallSleep");
        Assert.Equal(1, Game.Get("Itelligence"));
    }

    [Fact]
    public void RentIsWarnedOnDay25AndTakenOnceOnDay30AtTheLandlordsRate()
    {
        // Day 25 shows no rent warning at start. "wait 2" shows it and clears ifPayCaution to 0.
        Game.New("IfNewPlayer", 1, "Day", 25);
        Assert.DoesNotContain("马上要付房租了", Host.Screen());
        Assert.Contains("CautionText: 马上要付房租了！\n", Game.Run("wait 2"));
        Assert.Equal(0, Game.Get("ifPayCaution"));
        // On day 30, rent is taken once (9000 to 6000). With Feeling_Renter 90 the next rent
        // becomes about 3150, a 5% rise; the range allows float rounding down to 3149.
        Game.New("IfNewPlayer", 1, "Day", 30, "Money", 9000, "Feeling_Renter", 90);
        Game.Run("wait 1");
        Assert.Equal(6000, Game.Get("Money"));
        Assert.InRange(Game.Get("Rent"), 3149, 3150);
        Assert.Contains("RentRate: +5%\n", Host.Screen());
    }

    [Fact]
    public void LoanInterestFollowsDaSaoAndTheLastDayOpensNotRepayEvent()
    {
        // Adding 24 hours passes a loan day. At Feeling_DaSao 100 the interest is 2, so 1000 grows
        // to 1020. LoanTime stays 1, and NotRepayEvent is shown.
        Game.New("IfNewPlayer", 1, "IfLoaning", 1, "LoanValue", 1000, "LoanTime", 1, "Feeling_DaSao", 100);
        DayTimeWeek.SetTime(24, 0);
        Game.Run("wait 0");
        Assert.Equal((1020, 1, 2), (Game.Get("LoanValue"), Game.Get("LoanTime"), Game.Get("LoanInterest")));
        Assert.True(Game.Shown("NotRepayEvent"));
        // Lowering Feeling_DaSao to 50 raises the interest rate to 3.
        PlayerPrefs.SetInt("Feeling_DaSao", 50);
        Game.Run("wait 0");
        Assert.Equal(3, Game.Get("LoanInterest"));
    }

    [Theory]
    [InlineData(27, "100", 500, "打平！")]
    [InlineData(0, "100", 400, "你输了！")]
    [InlineData(0, "0", 500, null)]
    public void DiceRefundATieKeepALossAndIgnoreAZeroStake(int seed, string stake, int money, string result)
    {
        // The fixed seed makes the dice repeatable: seed 27 ties and refunds the 100 stake, and
        // seed 0 loses it (500 to 400). A stake of 0 is ignored, so Money stays 500 and Action
        // stays 100.
        Game.New("IfNewPlayer", 1, "Time_H", 20);
        Random.InitState(seed);
        // The stake is written into the input before RollDice reads it.
        string screen = Game.Run("RollDiceInput=" + stake, "RollDice");
        Assert.Equal(money, Game.Get("Money"));
        if (result == null)
            Assert.Equal(100, Game.Get("Action"));
        else
            Assert.Contains(result + "\n", screen);
    }

    [Fact]
    public void NotRepayEventBeatsAPoorPlayerAndTakesTheLoanFromARichOne()
    {
        // With 350 Money against a 1000 loan, confirming leaves health 15, Money 100, Action 0 and
        // CanLoanOrNot 1, and the loan is closed.
        Game.New("IfNewPlayer", 1, "IfLoaning", 1, "LoanValue", 1000, "Money", 350);
        Game.Run("NotRepayEvent.NotRepayEventConfirm");
        Assert.Equal((15, 100, 1, 0, 0), (Game.Get("Healthy"), Game.Get("Money"), Game.Get("CanLoanOrNot"), Game.Get("IfLoaning"), Game.Get("Action")));
        // With 1500 Money the loan is paid (1500 - 1000 = 500), health is kept and CanLoanOrNot
        // becomes 0.
        Game.New("IfNewPlayer", 1, "IfLoaning", 1, "LoanValue", 1000, "Money", 1500);
        Game.Run("NotRepayEvent.NotRepayEventConfirm");
        Assert.Equal((100, 500, 0, 0), (Game.Get("Healthy"), Game.Get("Money"), Game.Get("CanLoanOrNot"), Game.Get("LoanValue")));
    }

    [Fact]
    public void NotRepayEventFightIsWonByStrengthAndLostOtherwise()
    {
        // Strength 305 wins the fight: Strength rises by 2, Money and health are kept, and the
        // loan is cleared.
        Game.New("IfNewPlayer", 1, "IfLoaning", 1, "LoanValue", 1000, "Money", 1500, "Strength", 305);
        Game.Run("NotRepayEvent.NotRepayEventCancel");
        Assert.Equal((307, 1500, 100, 1, 0), (Game.Get("Strength"), Game.Get("Money"), Game.Get("Healthy"), Game.Get("CanLoanOrNot"), Game.Get("LoanValue")));
        // Strength 304 loses: 1000 is taken from Money and health drops to 15.
        Game.New("IfNewPlayer", 1, "IfLoaning", 1, "LoanValue", 1000, "Money", 1500, "Strength", 304);
        Game.Run("NotRepayEvent.NotRepayEventCancel");
        Assert.Equal((304, 500, 15), (Game.Get("Strength"), Game.Get("Money"), Game.Get("Healthy")));
    }

    [Fact]
    public void GameOverNamesItsReasonAndSparesDayOne()
    {
        // Zero health on day one does not end the game or show a reason.
        Game.New("IfNewPlayer", 1, "Healthy", 0);
        Assert.Equal(0, Game.Get("GameOver"));
        Assert.False(Game.Shown("Reason"));
        // Paying the guest event with 10 Money leaves -10 and ends the game with the poverty
        // reason. Zero health then gives the illness reason on the next "wait 0".
        Game.New("IfNewPlayer", 1, "Money", 10);
        string screen = Game.Run("NoMoneyGuestEvent.NoMoneyGuestEventConfirm");
        Assert.Equal((1, -10), (Game.Get("GameOver"), Game.Get("Money")));
        Assert.Contains("Reason: 死亡原因：穷死\n", screen);
        PlayerPrefs.SetInt("Healthy", 0);
        Assert.Contains("Reason: 死亡原因：病死\n", Game.Run("wait 0"));
    }

    /// <summary>
    /// The price jumps most where health crosses 90/89 (104 to 116) and 30/29 (1124 to 4196).
    /// </summary>
    [Theory]
    [InlineData(90, 104)]
    [InlineData(89, 116)]
    [InlineData(70, 164)]
    [InlineData(50, 356)]
    [InlineData(30, 1124)]
    [InlineData(29, 4196)]
    public void CurePriceRisesAsHealthFalls(int healthy, int price)
    {
        Game.New("IfNewPlayer", 1, "Healthy", healthy);
        Assert.Equal(price, ActionData.CureMoney());
    }

    [Fact]
    public void DevelopAbilityAndSaleRateFollowIntelligenceASongAndPublisher()
    {
        // Intelligence 100 shows +12% develop ability. With Feeling_ASong 90, Publisher 100 gives
        // a sale rate of 1.8 and Publisher 95 gives 1.5; the exact float equality holds for these
        // values.
        Game.New("IfNewPlayer", 1, "Itelligence", 100, "Feeling_ASong", 90, "Feeling_Publisher", 100);
        Assert.Contains("DevelopAbility: +12%\n", Host.Screen());
        Assert.Equal(1.8f, Feeling.GameSoldMoneyRate());
        PlayerPrefs.SetInt("Feeling_Publisher", 95);
        Assert.Equal(1.5f, Feeling.GameSoldMoneyRate());
    }

    [Fact]
    public void NetBarTournamentOpensOnlyOnSaturdayAfternoonAndPaysByHome()
    {
        // Friday 14:00 is outside the tournament window.
        Game.New("IfNewPlayer", 1, "Week", "星期五", "Time_H", 14);
        Assert.Contains("CautionText: 时间未到！\n", Game.Run("OpenNetBarGame"));
        // Home 50 pays the 50 entry with no prize (500 to 450). Home 551 ends at 950, so a prize
        // of 500 follows the same entry.
        Game.New("IfNewPlayer", 1, "Home", 50);
        Assert.Contains("CautionText: 未获得名次再接再厉！\n", Game.Run("ConfirmNetBarGame"));
        Assert.Equal(450, Game.Get("Money"));
        Game.New("IfNewPlayer", 1, "Home", 551);
        Game.Run("ConfirmNetBarGame");
        Assert.Equal(950, Game.Get("Money"));
    }

    [Fact]
    public void LandlordVisitsLowerTheRiseAndAskAtFifteen()
    {
        // At Feeling_Renter 5, a visit at 18:00 lowers the rent rise to 18%. A second visit at the
        // same hour opens RenterAskingEvent, and Money ends at 300.
        Game.New("IfNewPlayer", 1, "Time_H", 18, "Wine", 100, "Feeling_Renter", 5);
        Assert.Contains("CautionText: 房租上涨利率下降了！\n", Game.Run("InvestRenter"));
        Assert.Contains("RentRate: +18%\n", Host.Screen());
        PlayerPrefs.SetInt("Time_H", 18);
        Game.Run("InvestRenter");
        Assert.True(Game.Shown("RenterAskingEvent"));
        Assert.Equal(300, Game.Get("Money"));
    }

    [Fact]
    public void MirrorGhostAppearsAtMidnightOnlyOnce()
    {
        // Looking at 0:00 shows the ghost. After ignoring it, a second look gives nothing, and
        // Money ends at 600.
        Game.New("IfNewPlayer", 1, "Time_H", 0);
        Game.Run("LookMirror");
        Assert.True(Game.Shown("GhostInMirrorEvent"));
        Assert.Contains("ChatText: ...什么都没发生\n", Game.Run("GhostInMirrorEvent.GhostInMirrorEventIgnore", "LookMirror"));
        Assert.Equal(600, Game.Get("Money"));
    }

    [Fact]
    public void AMeiAsksAfterKtvOnlyOnMondayWednesdayAndFriday()
    {
        // On Tuesday, KTV raises Feeling_AMei from 65 to 70 without the event. On Wednesday the
        // event opens.
        Game.New("IfNewPlayer", 1, "Strength", 50, "Wine", 50, "Feeling_AMei", 65, "Week", "星期二");
        Game.Run("KTV");
        Assert.Equal(70, Game.Get("Feeling_AMei"));
        Assert.False(Game.Shown("AMeiEvent"));
        Game.New("IfNewPlayer", 1, "Strength", 50, "Wine", 50, "Feeling_AMei", 65, "Week", "星期三");
        Game.Run("KTV");
        Assert.True(Game.Shown("AMeiEvent"));
    }

    [Fact]
    public void ThinkerEventOpensOnTheFifteenthChatOnly()
    {
        // Chat 14 opens nothing and chat 15 opens the event. Confirming and chatting again leaves
        // intelligence 2 and ThinkerChatEvent 1.
        Game.New("IfNewPlayer", 1, "ThinkerChatTime", 13);
        Game.Run("ThinkerChat");
        Assert.False(Game.Shown("ThinkerChatEvent"));
        Game.Run("ThinkerChat");
        Assert.True(Game.Shown("ThinkerChatEvent"));
        Game.Run("ThinkerChatEventConfirm", "ThinkerChat");
        Assert.Equal((2, 1), (Game.Get("Itelligence"), Game.Get("ThinkerChatEvent")));
    }
}
