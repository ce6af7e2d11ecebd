/*
 * Shows a loading screen that, about 0.1 seconds after Start, begins polling the streaming
 * progress of the static levelName and loads that level once it is fully available. Until then a
 * per-frame counter cycles the status text through zero to three trailing dots.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;

public class Loading : MonoBehaviour {
	public static bool loadNow;
	private GUITexture loadTexture;
	private GUITexture StarTexture;
	public static string levelName = string.Empty;
	float count = 0;
	public GUIText colorigTxt;

	void Start ()
	{
		StartCoroutine("loadLevel");
		loadTexture = GUIUtils.FindAndFit("loadingBg");
		StarTexture = GUIUtils.FindAndFit("Star");
		colorigTxt.fontSize=Screen.width/27;
	}

	void Update ()
	{
		if (loadNow)
		{
			if (Application.GetStreamProgressForLevel(levelName) == 1)
			{
				Application.LoadLevel(levelName);
			}
			
			// The counter grows by 0.05 per frame, so each text stage lasts about 20 frames; above
			// 4 it resets to 0, and values below 1 leave the text unchanged.
			count += 0.05f;
			if(count >= 1 && count < 2)
			{
				colorigTxt.text = "Loading To Chase";
			}
			else if(count >= 2 && count < 3)
				colorigTxt.text = "Loading To Chase.";
			else if(count >= 3 && count < 4)
				colorigTxt.text = "Loading To Chase..";
			else if(count > 4)
			{
				count = 0;
				colorigTxt.text = "Loading To Chase...";
			}
		}
	}

	private IEnumerator loadLevel () {
		yield return new WaitForSeconds(0.1f);
		loadNow = true;
	}
}
