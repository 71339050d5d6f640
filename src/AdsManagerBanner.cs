using UnityEngine;

/// <summary>
/// Holds one banner's settings, as AdsManagerVideo holds the video's.
/// </summary>
public class AdsManagerBanner : MonoBehaviour
{
	public AdsDataClass.AdsDataBanner C_AdsDataBanner = new AdsDataClass.AdsDataBanner();
}
