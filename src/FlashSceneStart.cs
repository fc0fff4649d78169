using UnityEngine;
using UnityEngine.UI;

public class FlashSceneStart : MonoBehaviour {

    public GameObject Canvas;

	// Use this for initialization
	void Start () {
        // The fade-in canvas is removed after 1.5 seconds.
        Destroy(Canvas, 1.5f);
    }
	
	// Update is called once per frame
	void Update () {
        GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.clear, Time.deltaTime * 2);
        // Lerp never reaches clear on its own, so alpha under 0.05 snaps it to clear.
        if(GetComponent<Image>().color.a - Color.clear.a < 0.05f)
        {
            GetComponent<Image>().color = Color.clear;
        }
	}
}
