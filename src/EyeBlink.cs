/*
 * Replays this object's sprite animation at random intervals so it blinks.
 */
using UnityEngine;

public class EyeBlink : MonoBehaviour
{
	private	UISpriteAnimation	uisaObj;
	private	UISprite			uisObj;
	
	
	void Awake()
	{
		uisaObj = gameObject.GetComponent<UISpriteAnimation>();
		uisObj = gameObject.GetComponent<UISprite>();
	}
	
	// Use this for initialization
	void Start ()
	{
		blinkEye ();
	}
	
	public void blinkEye()
	{
		uisaObj.enabled = true;
		uisaObj.ResetToBeginning ();
		uisaObj.Play();
		
		// Each call schedules the next one 1 to 5 seconds later, so blinking repeats from Start
		// onward.
		float fRandom = Random.Range(1f,5f);
		Invoke("blinkEye", fRandom);
		
	}
	
}
