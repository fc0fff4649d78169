/*
 * Each frame, sends the player back to Home when the current hour falls outside the active scene's
 * opening hours: Library 9–18, Loan 10–22, SuperMarket 8–22.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TimeForScene : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		int hour = DayTimeWeek.GetTime_H();
		if (SceneManager.GetActiveScene().name == "Library") {
			if (hour < 9 || hour >= 18) {
				SceneManager.LoadScene("Home");
			}
		}
		if(SceneManager.GetActiveScene().name=="WineBar") {
			// WineBar's hours wrap past midnight, so it stays open from 18:00 through 1:59 and
			// closes from 2:00 to 17:59.
			if (!(hour >= 18 && hour < 24 || hour >= 0 && hour < 2)) {
				SceneManager.LoadScene("Home");
			}
		}
		if(SceneManager.GetActiveScene().name == "Loan") {
			if(hour < 10 || hour >= 22) {
				SceneManager.LoadScene("Home");
			}
		}
		if (SceneManager.GetActiveScene().name == "SuperMarket") {
			if(hour < 8 || hour >= 22){
				SceneManager.LoadScene("Home");
			}
		}
	}
}
