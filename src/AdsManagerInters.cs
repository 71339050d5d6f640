using UnityEngine;

/// <summary>
/// Holds the interstitial's settings, as AdsManagerVideo holds the video's.
/// </summary>
public class AdsManagerInters : MonoBehaviour
{
	public AdsDataClass.AdsDataInters C_AdsDataInters = new AdsDataClass.AdsDataInters();
}
