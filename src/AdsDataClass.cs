/*
 * Serializable holders, nested in AdsDataClass, for the ad settings: each ad kind's identifiers,
 * rates and timings, references to the banner and interstitial components, and where the settings
 * files are fetched from. Scenes fills in the identifiers and references, and the downloaded
 * settings fill in the banner and interstitial values, as AdsTests checks.
 */
using UnityEngine;

/// <summary>
/// The ad data classes: the settings of each ad kind and AdsManager's download and device info.
/// </summary>
public class AdsDataClass
{
	[System.SerializableAttribute]
	public class AdsDataVideo
	{
		public string UnityAdsGameId;
		public string UnityAdsGameId_Android;
		public string[] ZoneName_Android;
		public bool bUseUnity;
		public VideoReward C_VideoReward;
	}

	[System.SerializableAttribute]
	public class AdsDataWall
	{
		public string ImPublisherId;
		public string ImMediaId;
		public string ImSpotId;
		public bool bUseIm;
	}

	[System.SerializableAttribute]
	public class AdsDataBanner
	{
		public float fSwitchTime;
		/// <summary>
		/// In the default settings the rates add up to 100: 40 and 60 for a banner, and 20, 30 and
		/// 50 for an interstitial.
		/// </summary>
		public int iRateNend;
		public int iRateZucks;
	}

	[System.SerializableAttribute]
	public class AdsDataInters
	{
		public int iFrequency;
		public int iFrequencyTemp;
		public float fInterval;
		public int iRateNend;
		public int iRateZucks;
		public int iRateIm;
	}

	[System.SerializableAttribute]
	public class AdsBanner
	{
		public AdsManagerBanner gcAdsBanner;
	}

	[System.SerializableAttribute]
	public class AdsInters
	{
		public AdsManagerInters gcAdsInters;
	}

	// 広告設定ファイルの接続先
	[System.SerializableAttribute]
	public class AdsWWWInfo
	{
		public string URL;
		public string Ver;
		public string Setting;
		public bool bModeDev;
		public float fTimeOut = 10.0f;
	}

	// 端末ごとの倍率
	[System.SerializableAttribute]
	public class AdsDeviceInfo
	{
		public float fWDIP = 1.0f;
		public float fRatioCalc = 1.0f;
	}
}
