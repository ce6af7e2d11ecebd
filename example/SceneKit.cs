// The host's part: small builders for the objects that the scenes hold. Art is a blank placeholder.
using UnityEngine;

public static class SceneKit
{
	/// <summary>A GUITexture at viewport x,y with a pixel inset of w x h on the 1280x800 design screen.</summary>
	public static GUITexture Gui(string name, float x, float y, float w, float h, float alpha = 1)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = Vector3.zero;
		GUITexture t = go.AddComponent<GUITexture>();
		t.pixelInset = new Rect(0, 0, w, h);
		t.texture = new Texture2D { name = name };
		t.color = new Color(0.5f, 0.5f, 0.5f, alpha);
		return t;
	}

	/// <summary>A GUIText at viewport x,y.</summary>
	public static GUIText Text(string name, float x, float y, string text = "")
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		GUIText t = go.AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	/// <summary>A visible 3D object (a box) at a world position.</summary>
	public static GameObject Box(string name, Vector3 position, Vector3 scale, bool collider = false)
	{
		var go = new GameObject(name);
		go.transform.position = position;
		go.transform.localScale = scale;
		go.AddComponent<Renderer>();
		if (collider) go.AddComponent<Collider>();
		return go;
	}

	/// <summary>An empty object marking a place.</summary>
	public static Transform Point(string name, Vector3 position)
	{
		var go = new GameObject(name);
		go.transform.position = position;
		return go.transform;
	}

	/// <summary>The main camera, orthographic, looking along +z.</summary>
	public static GameObject MainCamera(string name = "Main Camera")
	{
		var go = new GameObject(name);
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -10);
		go.AddComponent<Camera>();
		return go;
	}

	/// <summary>An object with an AudioSource, for one-shot sounds.</summary>
	public static GameObject Sound(string name)
	{
		var go = new GameObject(name);
		go.AddComponent<AudioSource>();
		return go;
	}

	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }
}
