/*
 * Drives a fade overlay. Its Image eases toward opaque black, then back to clear, and the object
 * then deactivates. Start also destroys FlashCanvas two seconds in.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashAfterAcitve : MonoBehaviour {

    public GameObject FlashCanvas;
    bool ifShow = true;

	// Use this for initialization
	void Start () {
        Destroy(FlashCanvas,2f);
	}
	
	// Update is called once per frame
	void Update () {
		if(ifShow)
        {
            GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.black, Time.deltaTime * 8);
            if(Color.black.a - GetComponent<Image>().color.a < 0.03f)
            {
                ifShow = false;
            }
        }
        else 
        {
            GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.clear, Time.deltaTime * 8);
            if(GetComponent<Image>().color.a - Color.clear.a < 0.03f)
            {
                GetComponent<Image>().color = Color.clear;
                // The flag is reset before deactivating, so a reactivated overlay begins with the
                // fade to black again.
                ifShow = true;
                gameObject.SetActive(false);
            }
        }
	}
}
