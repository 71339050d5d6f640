/*
 * Keeps one persistent manager that shows a UniWebView inset by margins and, at startup, downloads
 * a file whose text becomes a second URL. Awake keeps the first instance, makes it survive scene
 * loads and starts a coroutine that waits for the download with a timeout, caches the bytes and
 * stores the text. setShow creates or reuses the web view, hooks its events, picks a URL and loads
 * it. The page appears only once loading succeeds. The inset callback reads the margins saved by
 * setShow, and setHide unhooks the handlers and destroys the view.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public enum UniWebViewOrientation
{
	Portrait	= 0,											// 縦
	LandScape	= 1,											// 横
}

/* *
 * スクリプト概要
 * UniWebView更新処理
 */
public class WebViewManager : MonoBehaviour
{
	private UniWebView _webView;
	private string _errorMessage;
	public string URL_Android_Default;					// Androidで読み込むURL
	public string URL_iOS_Default;						// iOSで読み込むURL
	public bool bDebugLog;								// デバッグログ使用のフラグ

	// スクリプトのマージンを調整する変数
	private int _iMarginTop    = 200;
	/// <summary>
	/// Defaults only; each setShow call overwrites all four margins.
	/// </summary>
	private int _iMarginLeft   = 50;
	private int _iMarginBottom = 50;
	private int _iMarginRight  = 100;
	// iOS WWW Connect 関連
	public  string GetFileURL;							//  URLファイルを接続するアドレス
	private string URL_iOS_WWW = string.Empty;			//  URLファイルから読み込んだURL
	public float fConnectWaitTime = 30.0f;              //  接続待ちのタイムアウト時間(秒)
	/// <summary>
	/// Set once the download attempt ends, whether it succeeded or not, and also by setShow when it
	/// is given a URL.
	/// </summary>
	private bool bWWWCheck;
	/// <summary>
	/// When true as the download ends, it triggers one automatic show of the downloaded URL and is
	/// then cleared.
	/// </summary>
	private bool bAwakeShowCheck;

	// シングルトン
	private static WebViewManager WebViewManagerInstance = null;
	public static WebViewManager instance
	{
		get{ return WebViewManagerInstance; }
	}

	// Awake()関数
	void Awake()
	{
		// A later instance destroys its own GameObject, so only the first manager stays.
		if( WebViewManagerInstance != null )
		{
			Destroy( this.gameObject );
		}
		else
		{
			WebViewManagerInstance = this;
			DontDestroyOnLoad( this.gameObject );

			// WWW接続開始
			WWWConnectStart();
		}
	}

	//Webview表示　引数無しはAndroidのみの使用を想定したもの以下は引数
	//strLoadURL　URLを指定　未指定はデフォルトURL
	//iMarginTop上側の距離指定 iMarginTop/iMarginLeft/iMarginBottom/iMarginRightは中心での距離の指定なので半分の距離で設定される
	//iMarginLeft左側の距離指定
	//iMarginBottom下側の距離指定
	//iMarginRight右側の距離指定
	public void setShow(string strLoadURL = null,int iMarginTop = 200,int iMarginLeft = 50,int iMarginBottom = 100,int iMarginRight = 50)
		{
		// Handlers are subscribed only when a new component is added, so calling setShow again on
		// a live view does not subscribe them twice.
		_webView = GetComponent<UniWebView>();

		// マージンの調整
		_iMarginTop    = iMarginTop;
		_iMarginLeft   = iMarginLeft;
		_iMarginBottom = iMarginBottom;
		_iMarginRight  = iMarginRight;

		if (_webView == null)
		  {
		      _webView = gameObject.AddComponent<UniWebView>();

		      _webView.OnReceivedMessage += OnReceivedMessage;
		      _webView.OnLoadComplete    += OnLoadComplete;
		      _webView.OnWebViewShouldClose    += OnWebViewShouldClose;
			  _webView.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
			  _webView.InsetsForScreenOreitation += InsetsForScreenOreitation;
		  }
		// Only null selects URL_Android_Default; any other string, even an empty one, is loaded as
		// given.
		if( strLoadURL == null )
		{				// 引数の値が無い場合Androidで表示されるモードだと決めて表示
			_webView.url = URL_Android_Default;

		}else
		{										// 引数の値がある場合iOS向けで表示されるモードだと決めて表示
			bWWWCheck = true;
			_webView.url = strLoadURL;
		}
		// ロード処理
		  _webView.Load(); 
	}

	// iOS WWW接続表示
	void setShowExecWWW()
	{
		// Holds the downloaded text, which stays empty until a download succeeds.
		_webView.url = URL_iOS_WWW;
		// ロード処理
		_webView.Load(); 
	}

	//webの消去
	public void setHide()
	{
		_webView.Hide();

		// Handlers are detached and the field is cleared, so webviewChecker reports false
		// afterwards.
		_webView.OnReceivedMessage -= OnReceivedMessage;
		_webView.OnLoadComplete    -= OnLoadComplete;
		_webView.OnWebViewShouldClose    -= OnWebViewShouldClose;
		_webView.OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;
		_webView.InsetsForScreenOreitation -= InsetsForScreenOreitation;
        Destroy(_webView);
        _webView = null;

        Resources.UnloadUnusedAssets();
	}


	private void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
	{
		if( bDebugLog )
		{
			Debug.Log("message.rawMessage => " + message.rawMessage);
			Debug.Log("message.path => " + message.path);
		}
		// A message from the page closes the view, then opens a store listing whose id is the
		// message path.
		setHide();
		Application.OpenURL("https://play.google.com/store/apps/details?id="+message.path);
	}

	private void OnLoadComplete(UniWebView webView, bool success, string errorMessage) {
		// On failure the view stays hidden, and the error is only logged when bDebugLog is set.
		if (success) {
			webView.Show();
		} else {
			if( bDebugLog ) {
				Debug.Log("Something wrong in webview loading: " + errorMessage);
			}
		}
	}

	private bool OnWebViewShouldClose(UniWebView webView) {
		// Only the current view may close; this clears the field, and any other view is refused.
		if (webView == _webView) {
			_webView = null;
			return true;
		}
		return false;
	}

	private void OnEvalJavaScriptFinished(UniWebView webView, string result) {
		if( bDebugLog )
		{
			Debug.Log("js result: " + result);
		}
	}

	/// <summary>
	/// Each margin is halved, then scaled by the device factors. For example, top 200 with fWDIP
	/// 1.5 and fRatioCalc 1 gives 200/2*1.5*1 = 150, and the int cast truncates the fraction.
	/// </summary>
	private UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, 
	                                                       UniWebViewOrientation orientation) {


		//  _iMarginxx は中心での距離の指定。それぞれからの移動距離なので半分の距離で移動させる
        //m= → m/2
		int iMarginTopCalc    = (int)(_iMarginTop    / 2.0f * AdsManager.instance.C_AdsDeviceInfo.fWDIP * AdsManager.instance.C_AdsDeviceInfo.fRatioCalc);
		//m= → m/2
		int iMarginLeftCalc   = (int)(_iMarginLeft   / 2.0f * AdsManager.instance.C_AdsDeviceInfo.fWDIP * AdsManager.instance.C_AdsDeviceInfo.fRatioCalc);
		//m= → m/2
		int iMarginBottomCalc = (int)(_iMarginBottom / 2.0f * AdsManager.instance.C_AdsDeviceInfo.fWDIP * AdsManager.instance.C_AdsDeviceInfo.fRatioCalc);
		//m= → m/2
		int iMarginRightCalc  = (int)(_iMarginRight  / 2.0f * AdsManager.instance.C_AdsDeviceInfo.fWDIP * AdsManager.instance.C_AdsDeviceInfo.fRatioCalc);

		if( bDebugLog )
		{
			Debug.Log("iMarginTopCalc => " + iMarginTopCalc);
			Debug.Log("iMarginLeftCalc => " + iMarginLeftCalc);
			Debug.Log("iMarginBottomCalc => " + iMarginBottomCalc);
			Debug.Log("iMarginRightCalc => " + iMarginRightCalc);
		}

		return new UniWebViewEdgeInsets(iMarginTopCalc, iMarginLeftCalc, iMarginBottomCalc, iMarginRightCalc);
			 }

	private IEnumerator ResponceCheckForTimeOutWWW(WWW www, float fTimeOut)
	{
		float fRequestTime = Time.time;
		// Yields one frame per pass until the request finishes or fTimeOut seconds of Time.time
		// pass. A timeout just stops waiting and does not cancel the request.
		while(!www.isDone)
		{
			if (Time.time - fRequestTime < fTimeOut)
			{
				yield return null;
			}else
			{
				break;
			}
		}
		
		yield return null;
	}

	// 自動でURLから読み込むロードを開始する
	private void WWWConnectStart()
	{
		if( bDebugLog )
		{
			Debug.Log("WWWConnectStart");
		}
		// Started by name, so the string must match the coroutine method.
		StartCoroutine("scWWWConnectStart");
	}

	// 接続
	private IEnumerator scWWWConnectStart()
	{
		if( bDebugLog )
		{
			Debug.Log("WebView ConnectURL => " + GetFileURL);
		}
		WWW www = new WWW( GetFileURL );

		yield return StartCoroutine( ResponceCheckForTimeOutWWW(www, fConnectWaitTime) );

		// A timeout leaves isDone false and counts as failure, like an error; URL_iOS_WWW then
		// keeps its previous value.
		if (www.error != null || !www.isDone)
		{									// 接続失敗
			// 失敗時は繋がるまでUniWebViewは表示しない
			if( bDebugLog )
			{
				Debug.Log("WebView Connect Failed");
			}
		}
		else
		{									// 接続成功
			if( bDebugLog )
			{
				Debug.Log("WebView Connect Success");
			}
			// URL記述ファイルを保管(次回アプリ起動の時に使用する為)
			File.WriteAllBytes( Application.temporaryCachePath + "/" + Path.GetFileName (www.url), www.bytes );
			// 接続した文字列をURL変数に代入
			URL_iOS_WWW = www.text;
			if( bDebugLog )
			{
				Debug.Log("URL_iOS_WWW => " + URL_iOS_WWW );
			}
		}

		bWWWCheck = true;
		if( bAwakeShowCheck )
		{
			if( bDebugLog )
			{
				Debug.Log("Auto WebView Show");
			}
			bAwakeShowCheck = false;
			setShowExecWWW();
		}
	}


	public bool webviewChecker(){
		if (_webView == null)
			return false;
		return true;
	}
}
