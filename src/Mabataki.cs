using UnityEngine;
using System.Collections;

/// <summary>
/// Blinks the eye animation on a timer and pauses it for 14–15 s after each blink.
/// </summary>
public class Mabataki : MonoBehaviour {

	// 敵の目
	public GameObject goNicsEye;
	// 目の開閉
	public UISpriteAnimation uisaNicsEye;
	// 口とかの開閉
	public UISprite uisMe2;
	// 時間経過
	private float fBlinkTime = 0f;
	// まばたき間隔
	private float fClearBlinkTime = 0.6f;
	private int MabatakiCount = 0;

	// Use this for initialization
	void Start () {
		// スプライト取得(口とか
		uisMe2 = GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if (goNicsEye) {

			// 間隔の時間計 (停止中は数えない)
			if (!uisaNicsEye || uisaNicsEye.enabled) {
				fBlinkTime += Time.deltaTime;
			}

			// 普通じゃない表情なら、まばたきしない
			if (uisMe2.spriteName.Contains ("2") || uisMe2.spriteName.Contains ("3")) {
				// Faces whose sprite name contains 2 or 3 wait 12 s instead of 0.9 s before the
				// next pause.
				fClearBlinkTime = 12;
			} else {
				fClearBlinkTime = 0.9f;
			}
			
			// The coroutine resets fBlinkTime at once and the time stands still while the eye is
			// paused, so only one pause runs at a time.
			if (fClearBlinkTime < fBlinkTime) {
				
				// 1回まばたき
				StartCoroutine ("WaitForIt", uisaNicsEye);
			}
		}
	}

	/// <summary>
	/// まばたき
	/// </summary>
	/// <returns>コルーチン</returns>
	/// <param name="uisaTarget">まばたきアニメーション</param>
	IEnumerator WaitForIt (UISpriteAnimation uisaTarget)
	{
		if (!uisaTarget) {
			yield break;
		}
		// +------------------------------+
		// |処理流れ
		// +------------------------------+
		// |戻す
		// |敵のまばたきを止める
		// |14～15s停止
		// |敵のまばたきを再開
		// |時間をリセットしてもとに戻る

		// 基準時間戻す
		fBlinkTime = 0f;

		// 敵のまばたきを止める
		uisaTarget.enabled = false;

		// The pause length is picked uniformly between 14 and 15 seconds.
		float rundum = Random.Range(14f, 15f);

		Debug.Log ("rundum1:");
		
		// 指定時間停止まで待つ
		yield return new WaitForSeconds (rundum);

		Debug.Log ("rundum2:");
		
		// データ取得
		if (!uisaTarget) {
			yield break;
		}
		
		// 敵のまばたきを再開
		uisaTarget.enabled = true;
	}
}
