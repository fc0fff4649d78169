/*
 * Eases this panel's scale each frame toward full size while isClose is false and toward zero
 * while it is true. Event handlers close it by setting the flag.
 */
using UnityEngine;

public class EventPanel : MonoBehaviour {


    public bool isClose = true;
	
	// Update is called once per frame
	void Update () {

        if (!isClose)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 8);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime * 8);
        }
	}
}
