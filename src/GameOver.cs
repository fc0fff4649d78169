/*
 * Shows or hides the game-over panel from a saved flag. Each frame Update sets GameOver to 1 once
 * Healthy is 0 or less after day 1, then scales the panel to full size if the flag is 1 and to
 * zero otherwise. It also refreshes the cause and day count. RestartBtn wipes every PlayerPrefs
 * key and reloads Home.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {


    public Text Reason;
    public Text Time;

    public const string GameOverKey = "GameOver";
    // Use this for initialization
    void Start()
    {
        if (!PlayerPrefs.HasKey(GameOverKey))
        {
            PlayerPrefs.SetInt(GameOverKey, 0);
        }
    }
	
	// Update is called once per frame
	void Update () {
        print("gameover1:" + PlayerPrefs.GetInt(GameOverKey));
        NoHealthy();
        if(PlayerPrefs.GetInt(GameOverKey) == 1)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(0, 0, 0);
        }
        ShowText();
    }
    void NoHealthy()
    {
        // The day check keeps a fresh save, where Healthy may still read 0, from ending on day 1.
        if (Property.Get("Healthy") <= 0 && DayTimeWeek.GetDay()>1)
        {
            PlayerPrefs.SetInt(GameOverKey,1);
        }
    }
    void ShowText()
    {
        if (MoneyProperty.GetMoney() < 0)
        {
            Reason.text = "死亡原因：穷死";
        }
        // This check runs after the money test, so a player who is broke and at 0 health is shown
        // the illness cause.
        if(Property.Get("Healthy") == 0)
        {
            Reason.text = "死亡原因：病死";
        }
        Time.text = "游戏时间："+ DayTimeWeek.GetDay() + "天";
    }
    public void RestartBtn()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Home");
    }
}
