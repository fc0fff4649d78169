/*
 * Declares static day, time, week, money and rent values, a RentRate of 0.05 and three Text
 * references. Its callbacks and methods have empty bodies, so it changes none of these.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController: MonoBehaviour
{

    public Text DayText;
    public Text TimeText;
    public Text WeekText;

    public static double RentRate = 0.05;

    public static int Day;
    public static int Time_H;
    public static int Time_M;
    public static int Week;
    public static int Money;
    public static int Rent;

    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeRent()
    {
      
    }

    public void ShowTimeText()
    {

    }
    void OnApplicationQuit()
    {
      
    }
}
