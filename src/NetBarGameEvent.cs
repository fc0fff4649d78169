/*
 * Eases its scale toward full size while ifSpread is true and toward zero otherwise, at the same
 * rate as EventPanel. Cancel clears the flag so it shrinks away.
 */
using UnityEngine;

public class NetBarGameEvent : MonoBehaviour {

    public bool ifSpread = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(ifSpread)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 8);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime * 8);
        }
	}

    public void Cancel()
    {
        ifSpread = false;
    }
}
