/*
 * A chat bubble pop-up. ShowChat instantiates the prefab with a speaker name and a line picked at
 * random from one of two arrays. Enabling a new bubble tells every existing one to close, and
 * Close or a click over UI shrinks a bubble until its root is destroyed. The root is kept across
 * scene loads, so a bubble outlives the scene it opened in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChatImage : MonoBehaviour {

    public GameObject chatText;
    private bool isClose;
    public GameObject chatImageCanvas;
    
    // Use this for initialization
    void Start () {
        print(Screen.width);
        DontDestroyOnLoad(chatImageCanvas);
    }
	
	// Update is called once per frame
	void Update () {
        if (isClose == false)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 8);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime * 8);
            if (transform.localScale.x <= 0.05)
            {
                Destroy(chatImageCanvas);
            }

        }
    }

    private void OnEnable()
    {
        // Existing bubbles are collected before this one is tagged, so only older bubbles are told
        // to close. FindGameObjectsWithTag returns active objects only, and each one must carry a
        // ChatImage.
        GameObject[] chatImages = GameObject.FindGameObjectsWithTag("ChatImage");
        for(int i =0; i<chatImages.Length;i++)
        {
            chatImages[i].GetComponent<ChatImage>().isClose = true;
        }
        gameObject.tag = "ChatImage";
    }

    
    void SetText(string name, string text)
    {
        // The prefab's Text order is not fixed, so the child named ChatName decides which of the
        // first two Text components gets the name; at least two are required.
        if(GetComponentsInChildren<Text>()[0].name == "ChatName")
        {
            GetComponentsInChildren<Text>()[0].text = name;
            GetComponentsInChildren<Text>()[1].text = text;
        }
        else
        {
            GetComponentsInChildren<Text>()[1].text = name;
            GetComponentsInChildren<Text>()[0].text = text;
        }
        
    }

    public static void ShowChat(GameObject chatImageCanvas, string chatName, bool ifSpecial, string[] chatText, string[] specialChatText)
    {
        GameObject newChatCanvas = Instantiate(chatImageCanvas);
        
        if (ifSpecial)
        {
            // Random.Range with ints excludes the upper bound, so any index it returns is valid,
            // but an empty array gives index 0 and throws.
            newChatCanvas.GetComponentInChildren<ChatImage>().SetText(chatName, specialChatText[Random.Range(0, specialChatText.Length)]);
        }
        else
        {
            newChatCanvas.GetComponentInChildren<ChatImage>().SetText(chatName, chatText[Random.Range(0, chatText.Length)]);
        }
    }

    public void Close()
    {
        GetComponent<AudioSource>().Play();
        isClose = true;
    }

    void IfPointerOnVerticalLayout()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 0)
            {
                if(Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {

                        isClose = true;
                    }
                }
            }
        }else
        {

            if (Input.GetMouseButton(0) && EventSystem.current.IsPointerOverGameObject())
            {

                isClose = true;
            }
        }
    }
}
