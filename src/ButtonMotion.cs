/*
 * Scales an NGUI button between MinScale and MaxScale with an elastic wobble when the pointer
 * hovers on or off, raising its depth to 202 while hovered and returning it to 201 afterwards.
 */
using UnityEngine;

public class ButtonMotion : MonoBehaviour
{
	public float Duration  = 0.2f;
	public float MinScale  = 1.0f;
	public float MaxScale  = 1.5f;
	public float Elastic   = 0.4f;

	private UISprite uisButton;
	private float mTime;
	private bool mIsHover = false;
	
	private void Awake()
	{
		uisButton = GetComponent<UISprite> ();
		mTime  = Duration;
	}
	
	private void Update()
	{
		mTime += Time.deltaTime;
		
		float fValue = Mathf.Clamp01(mTime / Duration);
		float fAngle = Mathf.Sin(Mathf.PI * 0.5f * fValue);
		// X and Y wobble in opposite directions: at half time fAngle is about 0.71, giving X about
		// 0.32 and Y about 1.09, which Lerp clamps to MaxScale.
		float fScaleX = fAngle + (Mathf.Sin(Mathf.PI * 2f * fAngle) * Elastic);
		float fScaleY = fAngle - (Mathf.Sin(Mathf.PI * 2f * fAngle) * Elastic);
		
		if(mIsHover == false)
		{
			fScaleX = 1f - fScaleX;
			fScaleY = 1f - fScaleY;
			uisButton.depth = 201;
		}
		
		Vector3 localScale = base.transform.localScale;
		localScale.x = Mathf.Lerp(MinScale,MaxScale,fScaleX);
		localScale.y = Mathf.Lerp(MinScale,MaxScale,fScaleY);
		
		base.transform.localScale = localScale;
	}
	
	private void OnHover(bool isOver)
	{
		uisButton.depth = 202;
		mIsHover = isOver;
		mTime  = 0;
	}
}
