/*
 * Shows full-screen ads through IMobileSdkAdsUnityPlugin from a persistent object. Start registers
 * and starts the spot only when the publisher, media and spot IDs are all non-null, and sets
 * bUseIm. Both setShow and setDispersion call showIm, which does nothing unless that registration
 * ran.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

using MyLib;
using LitJson;
using AdNetwork;

public class AdsManagerWall : MonoBehaviour
{
	public	AdsDataClass.AdsDataWall		C_AdsDataWall         = new AdsDataClass.AdsDataWall();

	public int iWakkTargetNumInspector = 0;
	
	private void Awake()
	{
		//DontDestroy
		DontDestroyOnLoad (this);
	}
	
	void Start ()
	{
		if(C_AdsDataWall.ImPublisherId != null && C_AdsDataWall.ImMediaId != null && C_AdsDataWall.ImSpotId != null)
		{
			C_AdsDataWall.bUseIm = true;
			
			IMobileSdkAdsUnityPlugin.registerFullScreen (C_AdsDataWall.ImPublisherId, C_AdsDataWall.ImMediaId, C_AdsDataWall.ImSpotId);
			IMobileSdkAdsUnityPlugin.start (C_AdsDataWall.ImSpotId);
		}
	}
	
	public void setShow()
	{
		showIm ();
	}
	
	private void showIm()
	{
		if(C_AdsDataWall.bUseIm)
		{
			IMobileSdkAdsUnityPlugin.show (C_AdsDataWall.ImSpotId);
		}
	}
	
	private void setDispersion(int iTarget)
	{
		showIm ();
	}
	
}
