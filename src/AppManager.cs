/*
 * Keeps app-wide state alive across scene loads: the scene to load, the challenge and clear stage
 * numbers, the ending type, the vibration setting and whether a web view is shown. Awake keeps the
 * first instance and destroys later copies, so instance always points at it. Start registers two
 * sound effects with AudioManager. On quit the stage progress is written through PPManager. On
 * pause an open web view and its overlay objects are hidden. The vibration toggle reads and swaps
 * the "vibe" sprite.
 */
using UnityEngine;

public class AppManager : MonoBehaviour {

	[HideInInspector] public string strLoadScene;
	public int iChallengeStgNum;
	public int iClearStgNumber;
	[HideInInspector] public int iEndingType;
	public bool bVibeStatus = true;
	[HideInInspector] public bool bWebViewShow;

	// Instance
	static AppManager AppManagerInstance = null;
	public static AppManager instance {
		get {
			return AppManagerInstance;
		}
	}
	void Awake () {
		// A copy that comes with a reloaded scene destroys itself, so values set on the first
		// instance are kept.
		if (AppManagerInstance != null) {
			Destroy (gameObject);
			return;
		} else {
			DontDestroyOnLoad (gameObject);
			AppManagerInstance = this;
		}
	}

	// Use this for initialization
	void Start () {
		AudioManager.instance._SetData("button",enumSoundType.SE);
		AudioManager.instance._SetData("cancel",enumSoundType.SE);
	}
	
	/// <summary>
	/// シーン遷移
	/// </summary>
	public void setMoveScene(string[] strArrArg){
		// Only the first element is used; an empty array throws.
		setMoveScene (strArrArg [0]);
	}
	public void setMoveScene(string strScene){
		Application.LoadLevel(strScene);
	}
	/// <summary>
	/// アプリ終了時の保存
	/// </summary>
	void OnApplicationQuit(){
		// 終了時、クリアステージ情報を保存
		PPManager.instance.setPP("ClearStgNum", PPManager.instance.iClearStgNum);

		// A challenge stage of zero is not written at all.
		if (instance.iChallengeStgNum != 0) {
			PPManager.instance.setPP("ChallengeStgNum", instance.iChallengeStgNum);
		}
	}
	/// <summary>
	/// WebView.
	/// </summary>
	void OnApplicationPause(){
		if (bWebViewShow) {
			// These objects are looked up by name, so each must exist in the open scene. The flag
			// is then cleared so they are not looked up again.
			GameObject.Find("WebViewBatu").GetComponent<UISprite>().enabled = false;
			GameObject.Find("WebViewBatu").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("OverRayWebView").GetComponent<UISprite>().enabled = false;
			GameObject.Find("WebViewMask").GetComponent<BoxCollider>().enabled = false;
			
			WebViewManager.instance.setHide ();
			bWebViewShow = false;
		}
	}
	public void setVibeOn(){

		// The sprite name decides the toggle, not bVibeStatus; any name other than these two
		// changes nothing.
		if (GameObject.Find ("vibe").GetComponent<UISprite> ().spriteName == "vibe_on") {
			// 音を鳴らす
			AudioManager.instance._Play ("cancel");
			// spriteを変更する
			GameObject.Find ("vibe").GetComponent<UISprite> ().spriteName = "vibe_off";
			// 状態を変更する
			bVibeStatus = false;
			
		} else if (GameObject.Find ("vibe").GetComponent<UISprite> ().spriteName == "vibe_off") {
			// 音を鳴らす
			AudioManager.instance._Play ("button");
			// spriteを変更する
			GameObject.Find ("vibe").GetComponent<UISprite> ().spriteName = "vibe_on";
			// バイブ
			Handheld.Vibrate ();
			// 状態を変更する
			bVibeStatus = true;
		}
	}
	/// <summary>
	/// バイブレーションチェック
	/// </summary>
	public void chkVibe() {
		if (bVibeStatus) {
			GameObject.Find ("vibe").GetComponent<UISprite> ().spriteName = "vibe_on";
		} else if (!bVibeStatus) {
			GameObject.Find ("vibe").GetComponent<UISprite> ().spriteName = "vibe_off";
		}	
	}
}
