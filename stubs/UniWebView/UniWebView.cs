// Stand-in for the UniWebView plug-in: no native web view. Load fetches the url through WWW and
// reports the outcome; Show prints the url with the insets that its handler gives. The native side's
// two callbacks, a link message and the back button, come as messages to this object. Compiled into
// the game, as Unity compiles the plug-in's sources, since it uses the game's UniWebViewOrientation.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
	public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);
	public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate(UniWebView webView, UniWebViewOrientation orientation);

	public event ReceivedMessageDelegate OnReceivedMessage;
	public event LoadCompleteDelegate OnLoadComplete;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;
	public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;
	public event InsetsForScreenOreitationDelegate InsetsForScreenOreitation;

	public string url;

	public void Load()
	{
		WWW www = new WWW(url);
		if (OnLoadComplete != null) OnLoadComplete(this, www.error == null, www.error);
	}

	public void Show()
	{
		System.Console.WriteLine("web view shown: " + url + " insets " + InsetsForScreenOreitation(this, UniWebViewOrientation.Portrait));
	}

	public void Hide()
	{
		System.Console.WriteLine("web view hidden");
	}

	// Native callback: the page opened a "uniwebview://" link.
	void ReceivedMessage(string rawMessage)
	{
		if (OnReceivedMessage != null) OnReceivedMessage(this, new UniWebViewMessage(rawMessage));
	}

	// Native callback: the back button; the view closes when its handler allows it.
	void BackButtonPressed()
	{
		if (OnWebViewShouldClose == null || OnWebViewShouldClose(this))
		{
			Hide();
			Destroy(this);
		}
	}
}

public struct UniWebViewMessage
{
	public string rawMessage;
	public string path;

	// "scheme://path?args": path is what stands between "://" and "?".
	public UniWebViewMessage(string rawMessage)
	{
		this.rawMessage = rawMessage;
		string strRest = rawMessage.Substring(rawMessage.IndexOf("://") + 3);
		path = strRest.Split('?')[0];
	}
}

public struct UniWebViewEdgeInsets
{
	public int top, left, bottom, right;
	public UniWebViewEdgeInsets(int top, int left, int bottom, int right)
	{
		this.top = top; this.left = left; this.bottom = bottom; this.right = right;
	}
	public override string ToString() { return "top " + top + ", left " + left + ", bottom " + bottom + ", right " + right; }
}
