using UnityEngine;
using UnityEngine.UI;

public class Version : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Shows the build version from the player settings.
		GetComponent<Text>().text=Application.version;
	}
}
