/*
 * Runs a three-step intro once for a new player, then removes itself. The IfNewPlayer key stays 0
 * until the last step, so Start either schedules the first chat image for 2 seconds later or
 * destroys the object at once. Each Close handler reveals the next image. The third one starts a
 * shrink of BG in Update, which destroys the object once BG's scale drops to 0.05.
 */
using UnityEngine;


public class NewPlayer : MonoBehaviour {
    public const string IfNewPlayer = "IfNewPlayer";//玩家是否是新玩家

    public GameObject ChatImage2;
    public GameObject ChatImage1;
    public GameObject ChatImage0;
    public GameObject BG;
    /// <summary>
    /// Set only by ChatImage2Close. Once true, Update lerps BG toward zero scale at deltaTime*8
    /// each frame.
    /// </summary>
    private bool close;//是否应该关闭

    public AudioClip HangUpTel;

    // Use this for initialization
   void Start () {
        if (!PlayerPrefs.HasKey(IfNewPlayer)) { PlayerPrefs.SetInt(IfNewPlayer, 0); }
        if (PlayerPrefs.GetInt(IfNewPlayer) == 0)
        {
            Invoke("ShowChatImage0AfterRing",2f);
            this.transform.localScale = new Vector3(1,1,1);
        }else
        {
            Destroy(this.gameObject);
        }

    }


    void ShowChatImage0AfterRing()
    {
        ChatImage0.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
	    if(close)
        {
            BG.transform.localScale = Vector3.Lerp(BG.transform.localScale, new Vector3(0,0,0), Time.deltaTime * 8);
            if (BG.transform.localScale.x <= 0.05f)
            {
                Destroy(this.gameObject);
            }
        }
	}

    public void ChatImage0Close()
    {
        ChatImage1.SetActive(true);
    }
    public void ChatImage1Close()
    {
        ChatImage2.SetActive(true);
        this.GetComponent<AudioSource>().clip = HangUpTel;
        this.GetComponent<AudioSource>().Play();
    }
    public void ChatImage2Close()
    {
        close = true;
        // Saving 1 here makes Start destroy the intro on every later run, whether or not the
        // shrink has finished.
        PlayerPrefs.SetInt(IfNewPlayer,1);
    }
}
