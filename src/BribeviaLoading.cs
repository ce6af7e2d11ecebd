/*
 * Splash screen that fades two objects with iTween, spins this object every frame and cycles dots
 * on a loading label.
 */
using UnityEngine;

public class BribeviaLoading : MonoBehaviour 
{
	public GameObject timuzlogo,plystore;
	public TextMesh loadingTxt;
	// Use this for initialization
	void Awake () 
	{
		loadingTxt.text = "Loading.";
		iTween.FadeTo(plystore,iTween.Hash("a",0,"time",1.5,"delay",0));
		iTween.FadeFrom(timuzlogo,iTween.Hash("a",0,"time",2,"delay",2));
		InvokeRepeating("loadingprogress",1,0.5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate(Vector3.back*3);
	}
	void loadingprogress()
	{
		loadingTxt.text = loadingTxt.text+".";
		// The label starts at 8 characters and gains a dot each time; the 11th character resets
		// it.
		if(loadingTxt.text.Length>10)
		{
			loadingTxt.text = "Loading.";
		}
	}
}
