/*
 * Refreshes four UI labels every frame with the current amounts from ActionData, so they follow
 * changes in health and day without any event wiring.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ActionDataText : MonoBehaviour {

    public Text CureText;
    public Text SingText;
    public Text NetBarJobText;
    public Text NetBarGameText;

    void Update()
    {
        CureTextShow();
        SingTextShow();
        NetBarJobTextShow();
        NetBarGameTextShow();
    }

    private void CureTextShow()
    {
        // Unity's bool conversion on Text skips labels left unassigned, so a scene can use any
        // subset of the four.
        if (CureText)
        {
            CureText.text = "消耗3h/50体/￥" + ActionData.CureMoney();
        }
    }

    private void SingTextShow()
    {
        if (SingText)
        {
            SingText.text = "消耗4h/80体力 增加￥" + ActionData.SingMoney();
        }
    }

    private void NetBarJobTextShow()
    {
        if (NetBarJobText)
        {
            NetBarJobText.text = "消耗6h/90体力 增加￥" + ActionData.NetBarJobMoney();
        }
    }

    private void NetBarGameTextShow()
    {
        if (NetBarGameText)
        {
            // Rich-text color tags list the game tiers from the largest payout (500 base) down to
            // the smallest (50 base), one per line.
            NetBarGameText.text = "<color=#db2323>1.￥" + ActionData.NetBarGameMoney500() +
                "</color>\n<color=#ffed39>2.￥" + ActionData.NetBarGameMoney200() +
                "</color>\n<color=#99ff4a>3.￥" + ActionData.NetBarGameMoney100() +
                "</color>\n<color=white>4.￥" + ActionData.NetBarGameMoney50() + "</color>";
        }
    }

}
