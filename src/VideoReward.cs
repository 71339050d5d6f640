/*
 * Grants the video reward. Every zone name, null included, falls to the default case. That case
 * adds 0.3 to the Exp and Exphide fills, passes the new Exp fill to PPManager, and destroys the
 * popup and gray-screen clones.
 */
using UnityEngine;

public class VideoReward : MonoBehaviour
{
	public void setVideoRewardUnity(string strUseZoneName = null)
	{
		Debug.Log("strUseZoneName => " + strUseZoneName);
		switch(strUseZoneName)
		{
			default:
				setVideoReward();
				break;
		}
	}
	
	public void setVideoReward()
	{
		Debug.Log("Video Reward Success");
		GameObject.Find ("Exp").GetComponent<UISprite>().fillAmount += 0.3f;
		GameObject.Find ("Exphide").GetComponent<UISprite>().fillAmount += 0.3f;
		
		PPManager.instance.setPPPower(GameObject.Find ("Exp").GetComponent<UISprite>().fillAmount);
		
		Destroy (GameObject.Find ("UnityAdsPopUp(Clone)"));
		Destroy (GameObject.Find ("GrayScreen(Clone)"));
	}
}
