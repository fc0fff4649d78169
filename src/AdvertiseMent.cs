/*
 * Initializes Unity Ads with a per-platform game ID, shows the ad button only while an ad is
 * ready, and plays either a default ad or a rewarded video whose outcome is written to a status
 * label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class AdvertiseMent : MonoBehaviour {

    public string IosId = "YOUR_IOS_GAME_ID";
    public string AndroidId = "YOUR_ANDROID_GAME_ID";
    public string GameId;

    public Text finishedText;
    public GameObject ADBtn;

    // Use this for initialization
    void Start () {
        // On platforms other than Android and iOS, GameId keeps whatever value it already holds,
        // and Initialize is still called with it.
        if (Application.platform == RuntimePlatform.Android)
        {
            GameId = AndroidId;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            GameId = IosId;
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            print("这是windows");
        }
        else
        {
            print(RuntimePlatform.WindowsEditor);
        }
        print(GameId);
        Advertisement.Initialize(GameId);
	}
	
	// Update is called once per frame
	void Update () {

        if (Advertisement.IsReady())
        {
            // Scaling to zero hides the button while keeping it active; this check runs every
            // frame against the default placement, not the rewarded one.
            ADBtn.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            ADBtn.transform.localScale = new Vector3(0, 0, 0);
        }

    }
    public static void ShowNormalAD()
    {
        Advertisement.Show();
    }
    /// <summary>
    /// Same call as the static method, exposed as an instance member.
    /// </summary>
    public void ShowNormalAD1()
    {
        Advertisement.Show();
    }

    public void ShowAD()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // The callback fires when the video ends, and HandleShowResult only updates
            // finishedText for each of the three outcomes.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                finishedText.text = "体力补充完毕！";
                break;
            case ShowResult.Skipped:
                finishedText.text = "广告没有看完哦！";
                break;
            case ShowResult.Failed:
                finishedText.text = "广告出问题辣！";
                break;
        }
    }
    IEnumerator setFalse()
    {
        yield return new WaitForSeconds(1f);
    }
}
