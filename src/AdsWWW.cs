/*
 * Downloads ad settings and applies them to AdsManager before ads start. A version fetched from
 * C_AdsWWWInfo.URL + Ver is compared with one stored in PlayerPrefs. When the server version is
 * not newer, or its request fails while a stored version exists, the settings JSON is read from a
 * cached copy; otherwise it is downloaded, cached and its version stored. The JSON array of
 * WWWAdsData sets banner and interstitial values, and each exit reached without an exception calls
 * AdsManager.instance.AdAwake.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// One entry of the settings JSON; LitJson fills fields by matching names, and only adType plus the
/// banner and inters fields are read here.
/// </summary>
public class WWWAdsData {
	public string  adType;
	public int     	number;
	public double     switchTime;
	public int     	rateNend;
	public int     	rateZucks;
	public int     	rateUnity;
	public int     	rateIm;
	//inters	frequency interval rateNend rateZucks rateImb 배너, 전면, 동영상, 월광고 순으로
	public int		rateAP;
	public int     	frequency;
	public double     interval;
	//wall	adn
	public string  wallAdn;
}

public class AdsWWW : MonoBehaviour
{
	public bool bDebugLog = false;
	
	/// <summary>
	/// Waits frame by frame until the request finishes or fTimeOut seconds of Time.time pass; it
	/// does not cancel the request, so callers test isDone afterwards to detect a timeout.
	/// </summary>
	private IEnumerator ResponceCheckForTimeOutWWW (WWW www, float fTimeOut)
	{
		float fRequestTime = Time.time;
		while (! www.isDone ) {
			if (Time.time - fRequestTime < fTimeOut) {
				yield return null;
			} else {
				break;
			}
		}
		
		yield return null;
	}
	
	public void WWWConnectStart()
	{
		if(bDebugLog)
		{
			Debug.Log("WWWConnectStart");
			// Wiping the stored versions makes the next read return 0, so any server version above
			// 0 triggers a download.
			PlayerPrefs.DeleteKey("AdsVer_AndroidDev");
			PlayerPrefs.DeleteKey("AdsVer_iOSDev");
			PlayerPrefs.DeleteKey("AdsVer_AndroidPub");
			PlayerPrefs.DeleteKey("AdsVer_iOSPub");
		}
		StartCoroutine("scWWWConnectStart");
	}
	
	private IEnumerator scWWWConnectStart()
	{
		string strAdsParse = null;
		List<WWWAdsData> adsList  = new List<WWWAdsData>();
		
		if(bDebugLog)
		{
			Debug.Log("Ver ConnectURL => " + AdsManager.instance.C_AdsWWWInfo.URL + AdsManager.instance.C_AdsWWWInfo.Ver);
		}
		
		WWW wwwVer = new WWW(AdsManager.instance.C_AdsWWWInfo.URL + AdsManager.instance.C_AdsWWWInfo.Ver);
		int iFileVer = 0;
		
		// Only the Android keys are used; dev and publish modes keep separate stored versions.
		if(AdsManager.instance.C_AdsWWWInfo.bModeDev)
		{
			iFileVer = PlayerPrefs.GetInt("AdsVer_AndroidDev",0);
		}
		else
		{
			iFileVer = PlayerPrefs.GetInt("AdsVer_AndroidPub",0);
		}
		
		if(bDebugLog)
		{
			Debug.Log("iFileVer => " + iFileVer);
		}
		
		bool bChkLocal = false;
		bool bFileLoad  = false;
		// The server's version; the stored one while the version request fails.
		int iServerVer = iFileVer;
		
		yield return StartCoroutine(ResponceCheckForTimeOutWWW( wwwVer , AdsManager.instance.C_AdsWWWInfo.fTimeOut)) ;
		if (wwwVer.error != null || !wwwVer.isDone)
		{
			if(bDebugLog)
			{
				Debug.Log("Ver Connect Failded");
			}
			// With no stored version there is no cache known to match, so ads start without these
			// settings.
			if(iFileVer == 0)
			{
				AdsManager.instance.AdAwake();
				yield return false;
				yield break;
			}
			else
			{
				bChkLocal = true;
			}
		}
		else
		{
			if(bDebugLog)
			{
				Debug.Log("Ver Connect Success");
			}
			// Example: stored 3 and server 5 downloads and stores 5; server 3 or lower reads the
			// cache.
			iServerVer = int.Parse(wwwVer.text);
			if(iServerVer <= iFileVer)
			{
				if(bDebugLog)
				{
					Debug.Log("Local Success Start");
				}
				bChkLocal = true;
			}
		}
		
		if(bChkLocal)
		{
			if(bDebugLog)
			{
				Debug.Log("Local FilePath => file://" + Application.temporaryCachePath + "/" + AdsManager.instance.C_AdsWWWInfo.Setting);
			}
			
			WWW www = new WWW("file://" + Application.temporaryCachePath + "/" + AdsManager.instance.C_AdsWWWInfo.Setting);
			yield return StartCoroutine(ResponceCheckForTimeOutWWW( www , AdsManager.instance.C_AdsWWWInfo.fTimeOut)) ;
			
			if (www.error != null || !www.isDone)
			{
				if(bDebugLog)
				{
					Debug.Log("Local Connect Failed");
				}
				bFileLoad = false;
			}
			else
			{
				if(bDebugLog)
				{
					Debug.Log("Local Connect Success");
				}
				bFileLoad = true;
				
				strAdsParse  = www.text;
				
				if(bDebugLog)
				{
					Debug.Log(strAdsParse);
				}
			}
		}
		
		// Reached when the server is newer or the cache read failed; in the latter case iServerVer
		// may still equal the stored value, which is then written back unchanged.
		if(bFileLoad == false)
		{
			if(bDebugLog)
			{
				Debug.Log("Json ConnectURL => " + AdsManager.instance.C_AdsWWWInfo.URL + AdsManager.instance.C_AdsWWWInfo.Setting);
			}
			
			WWW www = new WWW(AdsManager.instance.C_AdsWWWInfo.URL + AdsManager.instance.C_AdsWWWInfo.Setting);
			yield return StartCoroutine(ResponceCheckForTimeOutWWW( www , AdsManager.instance.C_AdsWWWInfo.fTimeOut)) ;
			
			if (www.error != null || !www.isDone)
			{
				if(bDebugLog)
				{
					Debug.Log("Json Connect Failed");
				}
				AdsManager.instance.AdAwake();
				yield return false;
				yield break;
			}
			else
			{
				if(bDebugLog)
				{
					Debug.Log("Json Connect Success");
				}
				// The cache name is the last segment of the request URL, which matches the file
				// read above when Setting is a bare file name.
				System.IO.File.WriteAllBytes(Application.temporaryCachePath + "/" + System.IO.Path.GetFileName(www.url) , www.bytes);
				
				strAdsParse  = www.text;
				
				if(bDebugLog)
				{
					Debug.Log(strAdsParse);
				}
				
				if(AdsManager.instance.C_AdsWWWInfo.bModeDev)
				{
					PlayerPrefs.SetInt("AdsVer_AndroidDev",iServerVer);
				}
				else
				{
					PlayerPrefs.SetInt("AdsVer_AndroidPub",iServerVer);
				}
				
				
				PlayerPrefs.Save();
				
			}
		}
		
		WWWAdsData[] json_data = JsonMapper.ToObject<WWWAdsData[]>(strAdsParse);
		adsList.AddRange(json_data);
		int iNum = 0;
		
		for (int i = 0; i < adsList.Count; i++) 
		{
			WWWAdsData C_adsData = adsList[i];
			
			// Entries whose adType is neither value are ignored.
			switch(C_adsData.adType)
			{
			case	"banner":
				iNum = C_adsData.number;
				// number is 1-based: number 2 writes CArr_AdsBanner[1], and entries above
				// iBannerNumInspector are skipped.
				if(iNum <= AdsManager.instance.iBannerNumInspector)
				{
					AdsManager.instance.CArr_AdsBanner[iNum - 1].gcAdsBanner.C_AdsDataBanner.fSwitchTime = (float)C_adsData.switchTime;
					AdsManager.instance.CArr_AdsBanner[iNum - 1].gcAdsBanner.C_AdsDataBanner.iRateNend = C_adsData.rateNend;
					AdsManager.instance.CArr_AdsBanner[iNum - 1].gcAdsBanner.C_AdsDataBanner.iRateZucks = C_adsData.rateZucks;
				}
				break;
			case	"inters":
				AdsManager.instance.C_AdsInters.gcAdsInters.C_AdsDataInters.iFrequency = C_adsData.frequency;
				AdsManager.instance.C_AdsInters.gcAdsInters.C_AdsDataInters.iFrequencyTemp = C_adsData.frequency;
				AdsManager.instance.C_AdsInters.gcAdsInters.C_AdsDataInters.fInterval = (float)C_adsData.interval;
				AdsManager.instance.C_AdsInters.gcAdsInters.C_AdsDataInters.iRateNend = C_adsData.rateNend;
				AdsManager.instance.C_AdsInters.gcAdsInters.C_AdsDataInters.iRateZucks = C_adsData.rateZucks;
				AdsManager.instance.C_AdsInters.gcAdsInters.C_AdsDataInters.iRateIm = C_adsData.rateIm;
				break;
			}
		}

		AdsManager.instance.AdAwake();
	}
}
