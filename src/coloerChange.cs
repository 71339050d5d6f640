/*
 * Makes this object's sprite blink between two colors, switching every half second by rescheduling
 * itself with Invoke.
 */
using UnityEngine;

public class coloerChange : MonoBehaviour
{

	UISprite uisObj;
	bool bColorFlg;

	// Use this for initialization
	void Start ()
	{
		uisObj = gameObject.GetComponent<UISprite>();
		uisObj.color = new Color32(233,255,000,255);
		changeColor();
	}

	void changeColor()
	{
		// The first call sees the flag false, so the color set in Start is replaced at once.
		if (!bColorFlg)
		{
			uisObj.color = new Color32(040,255,000,255);
			bColorFlg = true;
		}else
		{
			uisObj.color = new Color32(233,255,000,255);
			bColorFlg = false;
		}
		Invoke("changeColor",0.5f);
	}
}
