/*
 * Shows two promo icons and a more-games button as 3D objects seen through PopupCamera and opens a
 * store link when one is tapped. Update casts a ray from the first touch and compares the collider
 * hit against the three assigned objects. It does nothing while PromiseAdsManager reports a web
 * view on screen. SetPositions applies any downloaded textures and mirrors the two icons to the
 * camera's left and right edges. It should run after the textures and offSet are assigned.
 */
using UnityEngine;

public class IntegerPopupAd : MonoBehaviour {

    public Camera PopupCamera;
    public GameObject LeftIcon;
    public GameObject RightIcon;
    public GameObject MoreGames;

    [HideInInspector]
    public string LeftURL;
    [HideInInspector]
    public string RightURL;
    [HideInInspector]
    public string PublisherName;
    [HideInInspector]
    public Texture2D LeftIconTexture;
    [HideInInspector]
    public Texture2D RightIconTexture;
    [HideInInspector]
    public Texture2D MoreGamesIconTexture;


    Ray ray;
    RaycastHit hit;
    Vector3 touchPosition;

    float height;
    float width;
    [HideInInspector]
    public float offSet = 0.25f;

    /// <summary>
    /// Never read; the more-games link is built by string concatenation instead.
    /// </summary>
    string moreGamesURL = "market://details?id={0}";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Stops touches from reaching the icons while a full-screen web view covers them.
        if (PromiseAdsManager.Instance.IsMoreGamesShowing || PromiseAdsManager.Instance.IsExitShowing)
        {
            return;
        }
        if (Input.touchCount > 0)
        {
            touchPosition = Input.GetTouch(0).position;
            ray = PopupCamera.ScreenPointToRay(touchPosition);
            if (Physics.Raycast(ray, out hit))
            {
                // Requires both a touch and a left-mouse press in the same frame, which depends on
                // Unity simulating mouse input from touches.
                if (Input.GetMouseButtonDown(0))
                {
                    if (hit.collider.gameObject == LeftIcon)
                    {
                        Application.OpenURL(LeftURL);
                    }
                    else if (hit.collider.gameObject == RightIcon)
                    {
                        Application.OpenURL(RightURL);
                    }
                    else if (hit.collider.gameObject == MoreGames && PromiseAdsManager.Instance.NeedMoreGames)
                    {
                        // Skips package names of three characters or fewer and the game's own
                        // package, so a missing value or a self-promotion never opens the store.
                        if (IntegerReadXML.MoreGamesPackageName.Length > 3 && IntegerReadXML.MoreGamesPackageName != AdIDs.GamePackageName)
                        {
                            string url = "market://details?id=" + IntegerReadXML.MoreGamesPackageName;
                            Application.OpenURL(url);
                        }
                    }
                }
            }
        }
	}

    public void SetPositions()
    {
        // The visible world height of an orthographic camera is twice orthographicSize, and its
        // width is height times aspect.
        height = PopupCamera.orthographicSize * 2f;
        width = PopupCamera.aspect * height;
        if (LeftIconTexture != null)
        {
            // A null texture keeps the material's current texture. Reading renderer.material gives
            // this object its own material instance.
            LeftIcon.renderer.material.mainTexture = LeftIconTexture;
        }
        if (RightIconTexture != null)
        {
            RightIcon.renderer.material.mainTexture = RightIconTexture;
        }
        if (MoreGamesIconTexture != null)
        {
            MoreGames.renderer.material.mainTexture = MoreGamesIconTexture;
        }
        Vector3 tempVect3 = LeftIcon.transform.position;
        // Right icon x = half the width minus half the icon's width minus offSet. With
        // orthographicSize 5, aspect 1.6, icon scale 2 and offSet 0.25, this gives 8 - 1 - 0.25 =
        // 6.75, so the icons sit at +6.75 and -6.75. Both keep the left icon's y and z.
        tempVect3.x = width / 2f - (LeftIcon.transform.localScale.x / 2f) - offSet;
        RightIcon.transform.position = tempVect3;
        tempVect3.x *= -1;
        LeftIcon.transform.position = tempVect3;


    }
}
