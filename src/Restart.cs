/*
 * Shows or hides the restart prompt, disabling the main camera's CameraMotion while it is open.
 * RestartGame wipes every PlayerPrefs key and reloads Home, so Property reseeds all defaults.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour {
	public GameObject RestartImage;
	
	public void ShowRestartImage(){
		Camera.main.GetComponent<CameraMotion>().enabled=false;
		RestartImage.SetActive(true);
	}
	
	public void CloseRestartImage(){
		Camera.main.GetComponent<CameraMotion>().enabled=true;
		RestartImage.SetActive(false);
	}
	
	public void RestartGame(){
		PlayerPrefs.DeleteAll();
		SceneManager.LoadScene("Home");
	}
}
