using UnityEngine;

/// <summary>
/// The game scene's manager on "SceneManager": the power gauge, the answer marker that the first tap
/// finds, and the talk window's widgets. At start the vibration toggle is matched to AppManager.
/// </summary>
public class GameManager : MonoBehaviour {
	public GameObject goPowerGauge;
	[HideInInspector] public GameObject goMarker;
	public TalkObj C_TalkObj = new TalkObj();

	void Awake () {
		// 会話ウィンドウ
		C_TalkObj.goParrent = GameObject.Find ("TalkWindow");
		C_TalkObj.goTap = GameObject.Find ("TalkTap");
		C_TalkObj.uilFullLabel = GameObject.Find ("TalkLabel").GetComponent<UILabel> ();
	}

	void Start () {
		// シーン読み込み後にバイブ表示を合わせる
		AppManager.instance.chkVibe ();
	}
}
