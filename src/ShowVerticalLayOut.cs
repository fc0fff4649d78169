/*
 * Animates a collapsible panel whose scale eases toward 1 when ifSpread is true and toward 0
 * otherwise, at a lerp factor of deltaTime × 8. A static helper toggles one panel and closes the
 * rest, and each panel collapses itself when the player touches or clicks outside the UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShowVerticalLayOut : MonoBehaviour
{
    public bool ifSpread;

    // Use this for initialization
    void Start()
    {
        ifSpread = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (ifSpread)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 8);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime * 8);
        }

        IfPointerOnVerticalLayout();
    }

    #region 封装的静态方法
    /// <summary>
    /// Panels are matched by name, so every tagged panel sharing layoutGo's name toggles together
    /// while all others close. Every object tagged VerticalLayOut needs this component.
    /// </summary>
    public static void CLoseOtherVerticalLayOut(GameObject layoutGo)
    {
        GameObject[] layouts = GameObject.FindGameObjectsWithTag("VerticalLayOut");
        int len = layouts.Length;
        print(len);

        for (int i = 0; i < len; i++)
        {
            if (layouts[i].name == layoutGo.name)
            {
                if (layouts[i].GetComponent<ShowVerticalLayOut>().ifSpread)
                {
                    layouts[i].GetComponent<ShowVerticalLayOut>().ifSpread = false;
                }
                else
                {
                    layouts[i].GetComponent<ShowVerticalLayOut>().ifSpread = true;
                }
            }
            else
            {
                layouts[i].GetComponent<ShowVerticalLayOut>().ifSpread = false;
            }
        }
    }
    #endregion

    /// <summary>
    /// On Android and iOS only the first touch is checked, and only in the frame it begins.
    /// Elsewhere the check runs every frame the left mouse button is held, so clicks on UI elements
    /// keep the panel open.
    /// </summary>
    void IfPointerOnVerticalLayout()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        ifSpread = false;
                    }
                }
            }
        }
        else
        {
            if (Input.GetMouseButton(0))
            {
                if (!EventSystem.current.IsPointerOverGameObject())
                {
                    ifSpread = false;
                }
            }
        }
    }
}
