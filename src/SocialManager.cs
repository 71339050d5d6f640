/*
 * Opens outside links chosen by a string key and shows or hides an in-app web view along with its
 * scene blockers. A single instance survives scene loads. Awake sets the working URLs once, and
 * OpenSns and EndingReview read them later. Scene objects are looked up by name at call time, so
 * each named object must exist and be active then.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour
{
	//========
	//メールアドレス
	private const string MAIL_ADRESS = "support@example.com";
	//ストアURL
	[SerializeField] private string Android_StoreUrl;
	[SerializeField] private string Android_TwitterUrl;
	[SerializeField] private string Android_LineUrl;

	[SerializeField] private string iOS_StoreUrl;
	[SerializeField] private string iOS_TwitterUrl;
	[SerializeField] private string iOS_LineUrl;

	private string StoreUrl;
	private string TwitterUrl;
	private string LineUrl;

	private GameObject goHelp;
	private GameObject goHelpReset;

	//設定状態を保存する親ゲームジェクト
	public GameObject goSetParrent;
	private GameObject goReviewAfter;

	private UISprite uisReviewAfter;

	//ヘルプ画面の切り替わるカウント
	private int iHelpCounter = 0;

	//ブラウザ表示状態切り替えフラグ
	private bool bWebViewShow;

	//=========
	//ソーシャルマネージャー（シングルトン）
    private static SocialManager SocialManagerInstance = null;
    /// <summary>
    /// Returns null until the first Awake has run.
    /// </summary>
    public static SocialManager instance
    {
        get
        {
            return SocialManagerInstance;
        }
    }

	//==============================
	//
	// Unityに搭載されたAwake+初期化メソッド
	//-----------
	//Awake:
	// Gameoobjectが生成されたタイミングで呼ばれるメソッド
	// クラスの初期化 - 変数宣言等に使う
    void Awake()
    {
        // A second copy destroys its own GameObject and returns before touching any URL, leaving
        // the first instance in place.
        if (SocialManagerInstance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
        SocialManagerInstance = this;
		//===============
		//Android
		StoreUrl 	= Android_StoreUrl;
		// The Android inspector values become the working URLs that OpenSns and EndingReview read.
		TwitterUrl	= Android_TwitterUrl;
		LineUrl 	= Android_LineUrl;
		//-------------
		//使用しないソースを  削除
		//====================================
		Android_StoreUrl 	= null;
		// After the copy, every serialized URL field is cleared, so only the three working fields
		// keep a value.
		Android_TwitterUrl	= null;
		Android_LineUrl 	= null;

		iOS_StoreUrl 		= null;
		iOS_TwitterUrl 		= null;
		iOS_LineUrl 		= null;
		//=============================
    }
	//==============================



   
   //=================================
   /// <summary>
   /// SNS・Storeへ送る
   /// </summary>
    public void OpenSns(string[] strArr)
    {
        // Only the first element is used, and an empty array throws IndexOutOfRangeException.
        OpenSns(strArr[0]);
    }

   
    public void OpenSns(string strSNS)
    {

        
       
        // The click sound plays for every key, including keys that match no case and so do nothing
        // else.
        AudioManager.instance._Play("button");
       
		switch (strSNS)
		{
			case "Twitter":
            	Application.OpenURL(TwitterUrl);
				break;
			case "Line":
				Application.OpenURL(LineUrl);
				break;
			case "Store":
				Application.OpenURL(StoreUrl);
				break;
			case "Mail":
				Application.OpenURL("mailto:" + MAIL_ADRESS);
				break;
			case "TelvovoGame":
				//================================
				AppManager.instance.bWebViewShow = true;
				// CloseWebView undoes these four component toggles one for one, so a blocker added
				// here must also be cleared there.
				GameObject.Find ("WebViewBatu").GetComponent<UISprite> ().enabled = true;
				GameObject.Find ("WebViewBatu").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("OverRayWebView").GetComponent<UISprite> ().enabled = true;
				GameObject.Find ("WebViewMask").GetComponent<BoxCollider> ().enabled = true;

				WebViewManager.instance.setShow (null, 200, 50, 
					100, 50);
				//================================
				break;
			case "Help":
				break;
		}
    }
    //=================================


	public void CloseWebView() {
		AudioManager.instance._Play("cancel");
		// The view is hidden first, then the flag is cleared and the close button, overlay and
		// mask from OpenSns are disabled.
		WebViewManager.instance.setHide();

		AppManager.instance.bWebViewShow = false;
		GameObject.Find ("WebViewBatu").GetComponent<UISprite> ().enabled = false;
		GameObject.Find ("WebViewBatu").GetComponent<BoxCollider> ().enabled = false;

		GameObject.Find ("OverRayWebView").GetComponent<UISprite> ().enabled = false;
		GameObject.Find ("WebViewMask").GetComponent<BoxCollider> ().enabled = false;
    }

    public void EndingReview()
    {
        AudioManager.instance._Play("button");
        // The store opens before the button lookups, so the link is followed even if a later Find
        // fails.
        Application.OpenURL(StoreUrl);

		goReviewAfter = GameObject.Find("Review");
		goReviewAfter.transform.FindChild("btn").GetComponent<UISprite>().spriteName = "Button_review_off";
		// The off sprite and the disabled collider keep the review button from being pressed
		// again.
		goReviewAfter.transform.FindChild("btn").GetComponent<BoxCollider>().enabled = false;

		goReviewAfter.transform.FindChild("moji").GetComponent<UISprite>().spriteName = "Text_review2";
    }
}
