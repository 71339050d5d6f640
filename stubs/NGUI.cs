// Stand-in for the NGUI UI kit: the widgets that the game's scripts set, as plain state. Nothing is
// drawn; a sprite animation prints when it plays.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public int depth;
	public int height;
}

public class UISprite : UIWidget
{
	public string spriteName;
	float fFill = 1f;
	// The part of the sprite shown, from 0 to 1.
	public float fillAmount { get { return fFill; } set { fFill = Mathf.Clamp01(value); } }
}

public class UILabel : UIWidget
{
	public string text;
}

public class TweenAlpha : MonoBehaviour
{
	public float duration = 1f;
	public void ResetToBeginning() { }
}

public class UISpriteAnimation : MonoBehaviour
{
	public void ResetToBeginning() { }
	public void Play() { Console.WriteLine("animation played: " + gameObject.name); }
}

// Where the last touch was; screen and world coordinates match here.
public class UICamera : MonoBehaviour
{
	public static Vector2 lastTouchPosition;
	public static Camera currentCamera = new Camera();
}
