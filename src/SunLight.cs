/*
 * Drives the sun from the game clock, combining hours and minutes into a fractional time. It
 * turns, dims and changes ambient light smoothly, and switches the lamps on from 0:00 to 6:00 and
 * 18:00 to 24:00.
 */
using UnityEngine;

public class SunLight : MonoBehaviour {
	Light sunlight;

	public GameObject[] Lamplights;
	// Use this for initialization
	void Start () {
		sunlight = GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update () {
		// Hours as a fraction, e.g. 6:30 gives 6.5.
		float time = DayTimeWeek.GetTime_H()+DayTimeWeek.GetTime_M()/60f;
		// Turns 15 degrees per hour, so 6:00 gives 360 and 12:00 gives 450, which is the same as
		// 90.
		Vector3 euler = new Vector3(15 * time + 270, 90, 90);
		float d = 0;
		float f = 0;
		if (time >= 0 && time < 12) {
			// Brightness climbs from 0 at midnight toward 240/255 at noon and falls back to 0 at
			// 24. Ambient light goes from 0.15 up to 0.642 at noon and back down.
			d = 20*time / 255;
			f = 0.041f * time + 0.15f;
			if (time >= 0 && time <= 6) {
				AllLampLight(true);
			} else {
				AllLampLight(false);
			}
		} else if (time >= 12 && time < 24) {
			d = (240 - 20 * (time - 12)) / 255;
			f = 0.642f - 0.041f * (time - 12);
			if (time >= 18 && time < 24) {
				AllLampLight(true);
			} else {
				AllLampLight(false);
			}
		}
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(euler), Time.deltaTime * 5);
		sunlight.color = Color.Lerp(sunlight.color, new Color(d, d, d), Time.deltaTime * 5);
		RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, new Color(f, f, f), Time.deltaTime * 5);
	}

	void AllLampLight(bool ifActive) {
		for(int i = 0; i < Lamplights.Length; i++) {
			Lamplights[i].SetActive(ifActive);
		}
	}
}
