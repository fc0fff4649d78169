/*
 * Drives a character's name button. Each chat handler shows that character's lines on the shared
 * chat canvas, plays the button's AudioSource and advances the game clock by two minutes. Many
 * handlers also roll a chance to open an event panel by clearing its isClose flag. Random.Range
 * with ints excludes the upper bound, so Range(1, 6)==1 is one in five, Range(1, 11) one in ten
 * and Range(1, 16) one in fifteen. Some rolls also require an event key still at 0 in PlayerPrefs
 * or minimum Property values.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class NameBtnController : MonoBehaviour {
    
    /// <summary>
    /// Read in Start from the first Text under this object. The handlers pass it as the speaker
    /// name, so they depend on Start having run.
    /// </summary>
    private string tagName;//这个NPC的名字
    
    public GameObject ChatImageCanvas;
    /// <summary>
    /// Alternate lines passed as the last ShowChat argument by DaSaoChat and GuestBuyMeatChat.
    /// </summary>
    public string[] specialChat;

    public GameObject VerticalLayOut_Active;
    //事件
    public Transform NetBarWaiterAskEvent;
    public Transform ListenMusicEvent;
    public Transform PainterQuestionEvent;
    public Transform StudentQuestionEvent;
    public Transform ThinkerChatEvent;
    public Transform ShowTimeEvent;
    public Transform UncleRemindEvent;
    public Transform LoverQuarrelEvent;
    public Transform CantStandEvent;
    public Transform NoMoneyGuestEvent;
    public Transform NoMoneyGuestThanksEvent;

    // Use this for initialization
    void Start () {
        tagName = this.gameObject.GetComponentInChildren<Text>().text;
	}

    /// <summary>
    /// Serializable, so ChatText can be filled in the Unity inspector for each button.
    /// </summary>
    [Serializable]
    public class Chat
    {
        public string[] ChatText;
    }
    public Chat chat = new Chat();

    public void NormalChat()//普通的聊天文字和声音
    {
        ChatImage.ShowChat(ChatImageCanvas,tagName, false, chat.ChatText,chat.ChatText);
        this.GetComponent<AudioSource>().Play();
        NormalChatTime(2);//每次聊天增加2分钟的时间
    }
    public void DaSaoChat()//普通的聊天但是会添加大沙特殊的文字
    {
        int daSao = Feeling.Get("Feeling_DaSao");
        // Below 50 the normal lines are shown. From 50 up the special lines go out with the flag
        // set to true.
        if(daSao<50)
        {
            ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText,chat.ChatText);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas,tagName,true, chat.ChatText,specialChat);
        }
        
        this.GetComponent<AudioSource>().Play();
        NormalChatTime(2);
    }

    public void NetBarWaiterChat()//杂货铺老板  - 添加可能事件1-网吧发传单
    {
        this.GetComponent<AudioSource>().Play();
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        // Needs the one-in-ten roll plus Home of at least 150 and Action of at least 25. The event
        // reference must be assigned, because GetComponent is called on it whenever the conditions
        // pass.
        if (UnityEngine.Random.Range(1, 11) == 1 && Property.Get("Home") >= 150 && Property.Get("Action") >= 25) { NetBarWaiterAskEvent.GetComponent<EventPanel>().isClose = false; }
        NormalChatTime(2);
    }

    public void GuitaristChat()//主唱 - 添加可能事件2-打歌听听声音
    {
        this.GetComponent<AudioSource>().Play();
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        if (UnityEngine.Random.Range(1, 16) == 1 && Property.Get("Action") >= 8) { ListenMusicEvent.GetComponent<EventPanel>().isClose = false; }
        NormalChatTime(2);
    }

    public void PainterChat()//老奶奶 - 添加可能事件3- 芭芭拉的谜题（增加画画技能）
    {
        this.GetComponent<AudioSource>().Play();
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        // This handler only reads the PainterQuestionEvent key, so the event stays possible on
        // later chats until some other code makes the key non-zero.
        if (UnityEngine.Random.Range(1, 6) == 1 && PlayerPrefs.GetInt("PainterQuestionEvent") == 0) { PainterQuestionEvent.GetComponent<EventPanel>().isClose = false; }
        NormalChatTime(2);
    }
    public void StudentInLibraryChat()//女学生 - 添加可能事件4- 图书馆里的问题（增加加密能力）
    {
        this.GetComponent<AudioSource>().Play();
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        if (UnityEngine.Random.Range(1, 6) == 1 && PlayerPrefs.GetInt("StudentQuestionEvent") == 0) { StudentQuestionEvent.GetComponent<EventPanel>().isClose = false; }
        NormalChatTime(2);
    }

    public void ThinkerChat()//思想家 - 对白15次 - 添加可能事件5-关于什么是思想的碎碎念（增加知识)
    {
        this.GetComponent<AudioSource>().Play();
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        // Counts every chat. The event is offered only when the count is exactly 15 and
        // ThinkerChatEvent is 0. After that the count keeps rising, so the condition cannot hold
        // again.
        int ThinkerChatTime = PlayerPrefs.GetInt("ThinkerChatTime");
        ThinkerChatTime++;
        PlayerPrefs.SetInt("ThinkerChatTime", ThinkerChatTime);
        if (PlayerPrefs.GetInt("ThinkerChatTime") == 15 && PlayerPrefs.GetInt("ThinkerChatEvent") == 0) { ThinkerChatEvent.GetComponent<EventPanel>().isClose = false; }
        NormalChatTime(2);
    }

    public void TopPlayerChat()//高玩 - 添加可能事件6
    {
        this.GetComponent<AudioSource>().Play();
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        if (UnityEngine.Random.Range(1, 16) == 1 && Property.Get("Action") >= 8) { ShowTimeEvent.GetComponent<EventPanel>().isClose = false; }
        NormalChatTime(2);
    }
    
    public void UncleInNetBarChat()//叔叔  - 添加可能事件7- 叔叔提醒
    {
        this.GetComponent<AudioSource>().Play();
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        if (UnityEngine.Random.Range(1, 6) == 1 && PlayerPrefs.GetInt("UncleRemindEvent") == 0) { UncleRemindEvent.GetComponent<EventPanel>().isClose = false; }
        NormalChatTime(2);
    }

    public void LoverChat()//情侣  - 添加可能事件8- 情侣的争吵
    {
        this.GetComponent<AudioSource>().Play();
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        // LoverChat and CantStandChat have no stored gate, so any chat that wins the roll opens
        // the event.
        if (UnityEngine.Random.Range(1, 6) == 1 ) { LoverQuarrelEvent.GetComponent<EventPanel>().isClose = false; }
        NormalChatTime(2);
    }

    public void CantStandChat()//添加可能事件9- 年轻人的呓语
    {
        this.GetComponent<AudioSource>().Play();
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        if (UnityEngine.Random.Range(1, 11) == 1) { CantStandEvent.GetComponent<EventPanel>().isClose = false; }
        NormalChatTime(2);
    }

    void NormalChatTime(int minute)
    {
        // Always called with 2 here; the minutes go through DayTimeWeek.SetTime with 0 as the
        // first argument.
        DayTimeWeek.SetTime(0,minute);
    }

    public void GuestBuyMeatChat()//普通顾客有20%概率没有钱买肉 - 添加可能事件10- 顾客是个穷光蛋（给予食物）
    {
        this.GetComponent<AudioSource>().Play();
        // The roll needs NoMoneyGuestEvent at 0 and at least 20 money. The key is read again right
        // after and picks which lines to show. This class never sets it, so the else branch
        // depends on the event panel or other code changing it.
        if (UnityEngine.Random.Range(1, 6) == 1 && PlayerPrefs.GetInt("NoMoneyGuestEvent") == 0&&MoneyProperty.GetMoney()>=20) { NoMoneyGuestEvent.GetComponent<EventPanel>().isClose = false; }
        if (PlayerPrefs.GetInt("NoMoneyGuestEvent") == 0) { ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, specialChat); }//没有发生事件，显示有钱人的话
        else
        {
            if (PlayerPrefs.GetInt("NoMoneyGuestThanksEvent")==0) { NoMoneyGuestThanksEvent.GetComponent<EventPanel>().isClose = false; }
            ChatImage.ShowChat(ChatImageCanvas, tagName, true, chat.ChatText, specialChat);
        }//发生事件后，显示穷人的话，并触发下一个事件
        NormalChatTime(2);
    }

    public void ShowVerticalLayOutFuc()
    {
        // Unlike the chat handlers, this one does not advance the clock.
        this.GetComponent<AudioSource>().Play();
        ShowVerticalLayOut.CLoseOtherVerticalLayOut(VerticalLayOut_Active);
    }
}
