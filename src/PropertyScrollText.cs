/*
 * Makes a spawned stat-change label drift up 0.8 units every frame while fading toward
 * transparent, and destroys it once 2 seconds have passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropertyScrollText : MonoBehaviour {
    float timer = 0;
    float timerToDisable = 2;

    // Update is called once per frame
    void Update () {
        timer = timer + Time.deltaTime;
        if (timer < timerToDisable) {
            GetComponent<RectTransform>().Translate(0, 0.8f, 0);
            GetComponent<Text>().color = Color.Lerp(GetComponent<Text>().color,Color.clear, Time.deltaTime *0.2f);
        } else {
            Destroy(gameObject);
        }
	}
}
