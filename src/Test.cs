using UnityEngine;

/// <summary>
/// Logs x every frame.
/// </summary>
public class Test : MonoBehaviour {
    public float x, y;
    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        print("x:"+x);
	}

    public void xxx() {
        print(1231245);
    }
}
