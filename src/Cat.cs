/*
 * Moves the cat to a random waypoint whenever the game clock's hour or minute changes. When the
 * day changes, it passes 1 or 2 to property.Set("Healthy") depending on the cat feeling value.
 */
using UnityEngine;

public class Cat : MonoBehaviour {

    public Transform[] Postions;
    private int time_HBefore;
    private int time_MBefore;
    private int time_HAfter;
    private int time_MAfter;

    public Property property;

    // Use this for initialization
    void Start () {

        time_HAfter = 0;
        time_MAfter = 0;

    }

    // Update is called once per frame
    void Update () {

        time_HBefore = DayTimeWeek.GetTime_H();
        time_MBefore = DayTimeWeek.GetTime_M();


        // Start zeroes the last-seen time, so the cat jumps on the first frame unless the clock
        // reads 0:00. Postions needs at least one entry, since Random.Range(0, 0) yields index 0.
        if (time_HBefore != time_HAfter || time_MBefore != time_MAfter)
        {
            transform.position = Postions[Random.Range(0,Postions.Length)].position;
            // Rotate adds to the child's current yaw, so its facing accumulates random turns.
            transform.GetChild(0).Rotate(new Vector3(0, Random.Range(0, 360), 0));
            time_HAfter = time_HBefore;
            time_MAfter = time_MBefore;
        }

        AddHealthyOnceADay();
    }

    private void AddHealthyOnceADay()
    {
        int FeelingAboutCat = Feeling.Get("Feeling_Cat");

        if (FeelingAboutCat < 100 && FeelingAboutCat >= 50 && DayTimeWeek.TimeChangedForDay_Cat())
        {
            property.Set("Healthy", 1);
        }
        if (FeelingAboutCat >= 100 && DayTimeWeek.TimeChangedForDay_Cat())
        {
            property.Set("Healthy", 2);
        }
    }
}
