/*
 * Controls which people appear in the scene. On start, and at each hour change DayTimeWeek reports
 * while ifUsePeopleShow is true, each Passerby-tagged object gets a one-in-three chance of being
 * hidden at scale zero; the rest are shown at scale 1. Three named characters are toggled every
 * frame from the clock: ASong from 11:00 to 12:59 and AMei from 18:00 to 20:59. DaShuInWineBar
 * appears on the week value matching Weeks[6] once the day count reaches 10.
 */
using UnityEngine;

public class PeopleShow : MonoBehaviour {
    public GameObject ASong;//阿嵩
    public GameObject AMei;
    public GameObject DaShuInWineBar;

    /// <summary>
    /// Gates only the hourly passerby reshuffle; the named characters update regardless.
    /// </summary>
    public bool ifUsePeopleShow = true;//是否使用PeopleShow的函数
	// Use this for initialization
	void Start () {
        GameObject[] people = GameObject.FindGameObjectsWithTag("Passerby");
        for(int i = 0; i<people.Length;i++)
        {
            if (Random.Range(1,4)==1)
            {
                // Zero scale hides a passerby but leaves it active. FindGameObjectsWithTag returns
                // only active objects, so later reshuffles still find it.
                people[i].transform.localScale = new Vector3(0, 0, 0);

            }else
            {
                people[i].transform.localScale = new Vector3(1, 1, 1);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        if(ifUsePeopleShow)
        {
            if(DayTimeWeek.TimeChangedForHour())
            {
                GameObject[] people = GameObject.FindGameObjectsWithTag("Passerby");
                for (int i = 0; i < people.Length; i++)
                {
                    if (Random.Range(1, 4) == 1)
                    {
                        people[i].transform.localScale = new Vector3(0, 0, 0);

                    }
                    else
                    {
                        people[i].transform.localScale = new Vector3(1, 1, 1);
                    }
                }
            }
        }
        AsongShow();
        AMeiShow();
        DaShuInWineBarShow();
    }

    void AsongShow()
    {
        // Each named character is optional; if its reference is null, its toggle is skipped.
        if (ASong != null)
        {
            if (DayTimeWeek.GetTime_H() >= 11 && DayTimeWeek.GetTime_H() < 13)
            {
                ASong.SetActive(true);
            }
            else
            {
                ASong.SetActive(false);
            }
        }
    }

    void AMeiShow()
    {
        if (AMei != null)
        {
            if (DayTimeWeek.GetTime_H() >= 18 && DayTimeWeek.GetTime_H() < 21)
            {
                AMei.SetActive(true);
            }
            else
            {
                AMei.SetActive(false);
            }
        }
    }

    void DaShuInWineBarShow()
    {
        if (DaShuInWineBar != null)
        {
            if (DayTimeWeek.GetWeek() == DayTimeWeek.Weeks[6] && DayTimeWeek.GetDay() >= 10)
            {
                DaShuInWineBar.SetActive(true);
            }
            else
            {
                DaShuInWineBar.SetActive(false);
            }
        }
    }
}
