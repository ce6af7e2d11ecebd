/*
 * Bridges Unity to an Android Java class for a web view, sharing, a rating popup, a promo popup
 * and toast messages. Each call opens the Java class through a disposable AndroidJavaClass, so
 * these calls work only in an Android player. The Java side calls back into this object by method
 * name, with unityhideWebView and unityhideGplus as the receivers. The two show flags record which
 * web view is open, and Update uses them to decide what the Escape key does.
 */
using UnityEngine;

public class IntegerMoreGames : MonoBehaviour
{
    /// <summary>
    /// Cleared by both the Escape handler and unityhideWebView, so a view that the native side
    /// closes does not leave Update thinking it is still open.
    /// </summary>
    [HideInInspector]
    public bool IsMoreGamesShowing;
    [HideInInspector]
    public bool IsExitShowing;
    [HideInInspector]
    public string MoreGamesURL;
    [HideInInspector]
    public string ExitPageURL;

    /// <summary>
    /// Passed to Java with a callback method name so the native popup can message this object back,
    /// so it must match this GameObject's scene name.
    /// </summary>
    [HideInInspector]
    public string GameObjName;

	// Use this for initialization
	void Start ()
    {
	}

    public void AndroidCallNonStatic()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            // Reads the class's static mContext object and calls setupViewStatic on that instance,
            // not on the class.
            using (AndroidJavaObject m = jc.GetStatic<AndroidJavaObject>("mContext"))
            {
                m.Call("setupViewStatic");
            }
        }
    }

    public void AndroidCallStatic()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            // Opens MoreGamesURL but does not set IsMoreGamesShowing, so Escape handling does not
            // know about this view.
            jc.CallStatic("showWebView", MoreGamesURL,AdIDs.GamePackageName);
        }
    }

    void OnGUI()
    {
    }

    public static void Share()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            // The shared text is the game name and the description on separate lines, with GameUrl
            // passed as a separate argument.
            jc.CallStatic("nativeshare", AdIDs.GameUrl, AdIDs.GameName + "\n" + AdIDs.Description);
        }
    }

    public void ShowRatePopup()
    {
        Debug.Log("Showing Rate popup");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            jc.CallStatic("showRatePopup", AdIDs.GameName, GameObjName, "RateCallBack");
        }
    }
     
    public void ShowPromoPopup(string Description)
    {
        Debug.Log("Showing Rate popup");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            jc.CallStatic("showPromo", AdIDs.GameName, GameObjName, "PromoCallBack", Description);
        }
    }

    public void ShowToast(string message)
    {
        Debug.Log("Showing Rate popup");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            jc.CallStatic("showToastMessage", message);
        }
    }
     

    //These Functions Will be Called from WebViewclass.java
    //Gets auto called while Closing the ActiveWebView
    void unityhideWebView(string str)
    {
        print("---unityhidewebview---");
        IsMoreGamesShowing = false;
        IsExitShowing = false;
    }

    //Gets Called From Webview After a failed GPlus Login attemp
    //Used To Re-Initialize GPlus
    void unityhideGplus(string str)
    {
        print("---unity hide gplus---");
        // Hides first, then shows half a second later, so GPlus gets a full hide and show cycle.
        // Invoke finds these methods by name string, so renaming them breaks this silently.
        Invoke("HideGplus", 2f);
        Invoke("ShowGplus", 2.5f);

    }

    public void ShowGplus()
    {
        GPlus.Instance.Show();
    }

    public void HideGplus()
    {
        GPlus.Instance.Hide();
    }

	// Update is called once per frame
	void Update ()
    {
        // Escape is Android's back button. It closes the more-games view if it is open, else
        // closes the exit page if it is open, else opens the exit page. For example, the first
        // press opens ExitPageURL and the second press hides it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            print("---pluginTest backSPace pressed");
            using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
            {

                if (IsMoreGamesShowing)
                {
                    jc.CallStatic("hideWebView");
                    IsMoreGamesShowing = false;
                }
                else if (IsExitShowing)
                {
                    Debug.Log("Is Showing already.. hiding now");
                    jc.CallStatic("hideWebView");
                    IsExitShowing = false;
                }
                else
                {
                    Debug.Log("Is hide already.. showing now");
                    // Setting the flag here makes the next Escape press hide the page instead of
                    // opening it again.
                    jc.CallStatic("showWebView", ExitPageURL, AdIDs.GamePackageName);
                    IsExitShowing = true;
                }
            }
        }
	}
}
