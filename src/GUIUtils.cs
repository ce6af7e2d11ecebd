using UnityEngine;

public static class GUIUtils
{
	// The design screen that the textures' pixel insets are made for, as HighwayMenu's
	// buildTexPageWidth and buildTexPageHeight.
	const float buildTexPageWidth = 1280;
	const float buildTexPageHeight = 800;

	/// <summary>
	/// Finds the active object of that name and scales its GUITexture's pixel inset from the
	/// design screen to this one.
	/// </summary>
	public static GUITexture FindAndFit(string name)
	{
		GUITexture tex = GameObject.Find(name).GetComponent<GUITexture>();
		Rect r = tex.pixelInset;
		float sx = Screen.width / buildTexPageWidth, sy = Screen.height / buildTexPageHeight;
		tex.pixelInset = new Rect(r.x * sx, r.y * sy, r.width * sx, r.height * sy);
		return tex;
	}
}
