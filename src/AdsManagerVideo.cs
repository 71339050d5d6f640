/*
 * Wraps Unity Ads video playback for a persistent object. AwakeVideo picks the Android game ID and
 * initializes the SDK. showExecUnityAds plays a video once the SDK reports ready, and the result
 * callback routes to one of three handlers. Failed and Finished both grant the reward through
 * C_AdsDataVideo.C_VideoReward, then build a result popup over a gray screen under BottomObj.
 * Skipped only checks the scene's power gauge. strUseZoneName carries the zone of the current show
 * into the reward call, so it is set before Show and read when the callback fires.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

using MyLib;
using LitJson;
using AdNetwork;

public class AdsManagerVideo : MonoBehaviour
{
	public	AdsDataClass.AdsDataVideo		C_AdsDataVideo         = new AdsDataClass.AdsDataVideo();
	private StgBase							Sb_SceanManager = null;
	private	GameManager						Gc_SceanManager = null;
	private	GameObject						UnityAdsPopUpComp = null;
	private	GameObject						goGrayScreen = null;
	private	GameObject						goSetParrent = null;
	private	string							strUseZoneName = null;
	
	private void Awake()
	{
		//DontDestroy
		DontDestroyOnLoad (this);
	}
	
	public void AwakeVideo()
	{
		// Only the Android ID becomes the active ID, so the SDK starts only when that ID is
		// non-empty.
		C_AdsDataVideo.UnityAdsGameId = C_AdsDataVideo.UnityAdsGameId_Android;
		
		if(C_AdsDataVideo.UnityAdsGameId != string.Empty && C_AdsDataVideo.UnityAdsGameId != null)
		{
			UnityAdsInit();
		}
	}
	
	private void UnityAdsInit()
	{
		// bUseUnity records whether initialization was attempted; showExecUnityAds plays nothing
		// while it is false, even if the SDK reports ready.
		if (Advertisement.isSupported && C_AdsDataVideo.UnityAdsGameId  != null  && C_AdsDataVideo.UnityAdsGameId  != string.Empty) {
			C_AdsDataVideo.bUseUnity = true;
			Advertisement.allowPrecache = true;
			Advertisement.Initialize (C_AdsDataVideo.UnityAdsGameId , false);
		} else {
			C_AdsDataVideo.bUseUnity = false;
		}
	}

	/// <summary>
	/// Same readiness test that showExecUnityAds applies before showing, so callers can check
	/// first.
	/// </summary>
	public bool chkUnityAdsShow() 
	{
		if(Advertisement.isInitialized && Advertisement.isReady()) 
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public void showExecUnityAds(int iTarget = 0) 
	{
		if(Advertisement.isInitialized && Advertisement.isReady()) 
		{
			if(C_AdsDataVideo.bUseUnity) 
			{
				// Cleared so the default placement passes null to the reward, not a zone left from
				// an earlier show.
				strUseZoneName = null;
				
				// iTarget 0 plays the default placement; any other value is a 1-based zone index,
				// e.g. iTarget 2 plays ZoneName_Android[1], so it must not exceed that array's
				// length.
				if(iTarget == 0)
				{
					Advertisement.Show(null,new ShowOptions { pause = true, resultCallback = result => {
							switch(result.ToString())
							{
								case "Failed"	: FailedUnityAds();		break;	//Failed);	escape button
								case "Skipped"	: SkippedUnityAds();	break;	//Skipped);	skip button
								case "Finished"	: FinishUnityAds();		break;	//Finished);	all view
							}
						}
					});
				}
				else
				{
					strUseZoneName = C_AdsDataVideo.ZoneName_Android [iTarget - 1];
					Advertisement.Show (C_AdsDataVideo.ZoneName_Android [iTarget - 1] ,new ShowOptions { pause = true, resultCallback = result => {
							switch(result.ToString())
							{
								case "Failed"	: FailedUnityAds();		break;	//Failed);	escape button
								case "Skipped"	: SkippedUnityAds();	break;	//Skipped);	skip button
								case "Finished"	: FinishUnityAds();		break;	//Finished);	all view
							}
						}
					});
				}
			}
		} 
		else 
		{
			Debug.Log("Unity Ads Prepara ERROR!!");
		}
		
	}
	
	/// <summary>
	/// Grants the reward first, then creates the popup and gray screen as children of BottomObj
	/// with unit scale at the origin.
	/// </summary>
	private void FailedUnityAds()
	{
		C_AdsDataVideo.C_VideoReward.setVideoRewardUnity(strUseZoneName);
		
		goSetParrent = GameObject.Find ("BottomObj");
		UnityAdsPopUpComp = MyMethod.setInstantiate ("UnityAdsPopUpComp");
		goGrayScreen = MyMethod.setInstantiate ("Common/GrayScreen");
		
		MyMethod.setParrent (ref UnityAdsPopUpComp, ref goSetParrent, Vector3.one, Vector3.zero);
		MyMethod.setParrent (ref goGrayScreen, ref goSetParrent, Vector3.one, Vector3.zero);
		
		// Depth 4999 draws the gray screen above NGUI widgets of lower depth.
		goGrayScreen.GetComponent<UISprite>().depth = 4999;
		goGrayScreen.SetActive(true);
	}
	
	private void SkippedUnityAds()
	{
		// Scene objects are looked up on each call because this manager outlives scene loads.
		Sb_SceanManager  = GameObject.Find ("SceneManager").GetComponent<StgBase> ();
		Gc_SceanManager  = GameObject.Find ("SceneManager").GetComponent<GameManager> ();
		
		//플레이어 캐릭터가 기력소비 불가 상태에 빠짐
		if(Gc_SceanManager.goPowerGauge.GetComponent<UISprite> ().fillAmount == 0)
		{
			//캐릭터가 쓰러짐
			Sb_SceanManager.bDead = true;
		}
	}
	
	/// <summary>
	/// Same steps as FailedUnityAds: reward, then popup and gray screen.
	/// </summary>
	private void FinishUnityAds()
	{
		C_AdsDataVideo.C_VideoReward.setVideoRewardUnity(strUseZoneName);
		
		goSetParrent = GameObject.Find ("BottomObj");
		UnityAdsPopUpComp = MyMethod.setInstantiate ("UnityAdsPopUpComp");
		goGrayScreen = MyMethod.setInstantiate ("Common/GrayScreen");
		
		MyMethod.setParrent (ref UnityAdsPopUpComp, ref goSetParrent, Vector3.one, Vector3.zero);
		MyMethod.setParrent (ref goGrayScreen, ref goSetParrent, Vector3.one, Vector3.zero);
		
		goGrayScreen.GetComponent<UISprite>().depth = 4999;
		goGrayScreen.SetActive(true);
	}
	
	/// <summary>
	/// Always plays the default placement.
	/// </summary>
	public void setDispersion()
	{
		showExecUnityAds (0);
	}
	
}
