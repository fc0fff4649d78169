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
        Game.New("IfNewPlayer", 1, "Time_H", 8, "Time_M", 50);
        DayTimeWeek.SetTime(0, 20);
        Assert.Equal((9, 10), (DayTimeWeek.GetTime_H(), DayTimeWeek.GetTime_M()));
        Assert.Equal(1, DayTimeWeek.PassedHours());

        PlayerPrefs.SetInt("Time_H", 22);
        PlayerPrefs.SetString("Week", "星期日");
        DayTimeWeek.SetTime(3, 0);
        Assert.Equal((1, 10, 2, "星期一"), (DayTimeWeek.GetTime_H(), DayTimeWeek.GetTime_M(), DayTimeWeek.GetDay(), DayTimeWeek.GetWeek()));
        Assert.True(DayTimeWeek.TimeChangedForDay_Cat());
        Assert.False(DayTimeWeek.TimeChangedForDay_Cat());
        Assert.True(DayTimeWeek.TimeChangedForDay_LoanDay());
        Assert.Equal(1, DayTimeWeek.PassedHoursAfter24());
        Assert.Equal(0, DayTimeWeek.PassedHoursAfter24());
    }

    [Fact]
    public void FeelingChangesAreClampedToZeroAndHundred()
    {
        Game.New("IfNewPlayer", 1, "Feeling_Na", 98, "Feeling_Cat", 3);
        Feeling.Set("Feeling_Na", 5);
        Feeling.Set("Feeling_Cat", -5);
        Assert.Equal((100, 0), (Feeling.Get("Feeling_Na"), Feeling.Get("Feeling_Cat")));
    }

    [Fact]
    public void LoanSetAddsToAmountsSetsTheStateAndZeroesOtherKeys()
    {
        Game.New("IfNewPlayer", 1, "LoanValue", 1000, "CanLoanOrNot", 1);
        Loan.Set("LoanValue", 40);
        Loan.Set("LoanTime", -1);
        Loan.Set("IfLoaning", 1);
        Loan.Set("CanLoanOrNot", 7);
        Assert.Equal((1040, 29, 1, 0), (Game.Get("LoanValue"), Game.Get("LoanTime"), Game.Get("IfLoaning"), Game.Get("CanLoanOrNot")));
    }
}
