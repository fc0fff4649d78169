/*
 * Computes money amounts for in-game actions. One is a cure price that climbs steeply as the
 * "Healthy" property falls. The others are payouts for singing, a net bar job and four net bar
 * game tiers, which grow in steps with the current day from DayTimeWeek. Every method is static,
 * keeps no state and rereads its input on each call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ActionData{
	
    /// <summary>
    /// Tiers run from high health down, and each lower tier multiplies in one more factor of
    /// plusNum, so the price is 100 + 4^k. For example, Healthy 95 gives 104, 85 gives 116, 75
    /// gives 164, 60 gives 356 and 40 gives 1124. Anything under 30, negatives included, gives
    /// 4196.
    /// </summary>
    public static int CureMoney()
    {
        int number = 100;
        int plusNum = 4;
        int currentHealthy = Property.Get("Healthy");

        if (currentHealthy >= 90)
        {
            return number + plusNum;
        }
        else if (currentHealthy >= 80 && currentHealthy < 90)
        {
            return number + plusNum * plusNum;
        }
        else if (currentHealthy >= 70 && currentHealthy < 80)
        {
            return number + plusNum * plusNum * plusNum;
        }
        else if (currentHealthy >= 50 && currentHealthy < 70)
        {
            return number + plusNum * plusNum * plusNum * plusNum;
        }
        else if (currentHealthy >= 30 && currentHealthy < 50)
        {
            return number + plusNum * plusNum * plusNum * plusNum * plusNum;
        }
        else
        {
            return number + plusNum * plusNum * plusNum * plusNum * plusNum * plusNum;
        }
    }

    public static int SingMoney()
    {
        int currentDay = DayTimeWeek.GetDay();
        int number = 10;
        int plusNum = 5;
        // Integer division makes the bonus rise only every tenth day: day 25 gives 25 / 10 = 2,
        // times 5 is 10, so 190.
        int plusNumber = currentDay / number * plusNum;
        int startNum = 180;

        return startNum + plusNumber;
    }

    public static int NetBarJobMoney()
    {
        int currentDay = DayTimeWeek.GetDay();
        int number = 10;
        int plusNum = 4;
        int plusNumber = currentDay / number * plusNum;
        int startNum = 150;

        return startNum + plusNumber;
    }

    /// <summary>
    /// The four game tiers share this formula, and each step is 2% of its base: 1 of 50, 2 of 100,
    /// 4 of 200 and 10 of 500.
    /// </summary>
    public static int NetBarGameMoney50()
    {
        int currentDay = DayTimeWeek.GetDay();
        int number = 10;
        int plusNum = 1;
        int plusNumber = currentDay / number * plusNum;
        int startNum = 50;

        return startNum + plusNumber;
    }

    public static int NetBarGameMoney100()
    {
        int currentDay = DayTimeWeek.GetDay();
        int number = 10;
        int plusNum = 2;
        int plusNumber = currentDay / number * plusNum;
        int startNum = 100;

        return startNum + plusNumber;
    }

    public static int NetBarGameMoney200()
    {
        int currentDay = DayTimeWeek.GetDay();
        int number = 10;
        int plusNum = 4;
        int plusNumber = currentDay / number * plusNum;
        int startNum = 200;

        return startNum + plusNumber;
    }

    public static int NetBarGameMoney500()
    {
        int currentDay = DayTimeWeek.GetDay();
        int number = 10;
        int plusNum = 10;
        int plusNumber = currentDay / number * plusNum;
        int startNum = 500;

        return startNum + plusNumber;
    }
}
