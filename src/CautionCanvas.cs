/*
 * A pop-up caution box: a static helper instantiates the prefab and sets its message, and the box
 * eases up to full scale. Cancel plays a confirm sound and shrinks the box until the root object
 * is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CautionCanvas : MonoBehaviour {


    public float timeForClose;
    private bool isClose;
    public GameObject cautionCanvas;
    
    public AudioClip ConfirmClip;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isClose== false)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 8);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime*8);
            // Lerp only approaches zero, so this 0.05 threshold is what ends the shrink;
            // cautionCanvas must be the root so that the whole pop-up goes.
            if (transform.localScale.x <= 0.05)
            {
                Destroy(cautionCanvas);
            }
                
        }
	}

    public void SetText(string text)
    {
        GetComponentInChildren<Text>().text = text;
    }

    private void OnEnable()
    {
        gameObject.tag = "Caution";
    }

    public void Cancel()
    {
        GetComponent<AudioSource>().clip = ConfirmClip;
        GetComponent<AudioSource>().Play();
        isClose = true;
    }

    public static void ShowCaution(GameObject cautionCanvas ,string cautionText)
    {
        GameObject newChatCanvas = Instantiate(cautionCanvas);

        newChatCanvas.GetComponentInChildren<CautionCanvas>().SetText(cautionText);
    }

    public static void ShowCautionInHighSortOrder(GameObject cautionCanvas ,string cautionText, int sortOrder)
    {
        GameObject newChatCanvas = Instantiate(cautionCanvas);
        // The Canvas sits on the instantiated root while CautionCanvas may be on a child, so a
        // higher order draws this box over canvases with lower sorting orders.
        newChatCanvas.GetComponent<Canvas>().sortingOrder = sortOrder;
        newChatCanvas.GetComponentInChildren<CautionCanvas>().SetText(cautionText);
    }
}
