using UnityEngine;

/// <summary>
/// Persistent ad controller reached through instance: holds the settings that AdsWWW downloads,
/// starts that download, and AdAwake wakes the video ads once the settings are in.
/// </summary>
public class AdsManager : MonoBehaviour {

	public AdsDataClass.AdsWWWInfo C_AdsWWWInfo = new AdsDataClass.AdsWWWInfo();
	public AdsDataClass.AdsDeviceInfo C_AdsDeviceInfo = new AdsDataClass.AdsDeviceInfo();
	public int iBannerNumInspector;
	public AdsDataClass.AdsBanner[] CArr_AdsBanner;
	public AdsDataClass.AdsInters C_AdsInters = new AdsDataClass.AdsInters();

	// Instance
	static AdsManager AdsManagerInstance = null;
	public static AdsManager instance {
		get {
			return AdsManagerInstance;
		}
	}
	void Awake () {
		if (AdsManagerInstance != null) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
		AdsManagerInstance = this;
	}

	void Start () {
		// 広告設定のダウンロード開始
		GetComponent<AdsWWW> ().WWWConnectStart ();
	}

	/// <summary>
	/// 広告設定の反映後に動画広告を起こす
	/// </summary>
	public void AdAwake () {
		GetComponent<AdsManagerVideo> ().AwakeVideo ();
	}
}
