using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SocialTests
{
	/// <summary>
	/// Reads the four overlay parts in a fixed order (close-button sprite and collider, overlay
	/// sprite, mask collider), so each test can compare them against one all-true or all-false
	/// array.
	/// </summary>
	static bool[] Overlay()
	{
		return new[] { Play.Get<UISprite>("WebViewBatu").enabled, Play.Get<BoxCollider>("WebViewBatu").enabled,
			Play.Get<UISprite>("OverRayWebView").enabled, Play.Get<BoxCollider>("WebViewMask").enabled };
	}

	[Fact]
	public void SocialButtonsOpenTheirUrls()
	{
		Play.Start("Game");
		// Drains the output logged during scene start, so the filter below sees only lines
		// produced by the six sends.
		Play.Out();
		Play.Do("send SocialManager OpenSns Twitter", "send SocialManager OpenSns Line", "send SocialManager OpenSns Store", "send SocialManager OpenSns Mail",
			"send SocialManager OpenSns Help", "send SocialManager OpenSns Nothing");
		// Keeps only sound and URL lines; Help and Nothing each log a button sound but no URL
		// line, which is why the expected list ends with two sounds.
		string[] lines = Play.Out().Split('\n').Where(l => l.StartsWith("sound") || l.StartsWith("opened")).ToArray();
		Assert.Equal(new[] { "sound played: button", "opened URL: https://twitter.com/intent/tweet?text=example",
			"sound played: button", "opened URL: https://line.me/R/msg/text/?example",
			"sound played: button", "opened URL: https://play.google.com/store/apps/details?id=com.example.app",
			"sound played: button", "opened URL: mailto:support@example.com",
			"sound played: button", "sound played: button" }, lines);

		// EndingReview opens the store page, then turns the review button off by swapping both
		// sprites and disabling its collider.
		Play.Do("send SocialManager EndingReview");
		Assert.Contains("opened URL: https://play.google.com/store/apps/details?id=com.example.app", Play.Out());
		Assert.Equal("Button_review_off", Play.Get<UISprite>("btn").spriteName);
		Assert.False(Play.Get<BoxCollider>("btn").enabled);
		Assert.Equal("Text_review2", Play.Get<UISprite>("moji").spriteName);
	}

	[Fact]
	public void WebViewShowsAndCloses()
	{
		Play.Start("Game");
		Play.Do("send SocialManager OpenSns TelvovoGame");
		Assert.Equal(new[] { true, true, true, true }, Overlay());
		Assert.True(AppManager.instance.bWebViewShow);
		// The load line must name the page and the insets top 100, left 25, bottom 50, right 25.
		Assert.Contains("page.html insets top 100, left 25, bottom 50, right 25", Play.Out());
		Play.Do("send SocialManager CloseWebView");
		// Checking both lines as one string proves the cancel sound is logged directly before the
		// hide.
		Assert.Contains("sound played: cancel\nweb view hidden", Play.Out());
		Assert.Equal(new[] { false, false, false, false }, Overlay());
		Assert.False(WebViewManager.instance.webviewChecker());
	}

	[Fact]
	public void PauseHidesAShownWebView()
	{
		Play.Start("Game");
		// A pause with no web view open must log no hide; only the pause after opening does.
		Play.Do("send AppManager OnApplicationPause");
		Assert.DoesNotContain("web view hidden", Play.Out());
		Play.Do("send SocialManager OpenSns TelvovoGame", "send AppManager OnApplicationPause");
		Assert.Contains("web view hidden", Play.Out());
		Assert.Equal(new[] { false, false, false, false }, Overlay());
		Assert.False(AppManager.instance.bWebViewShow);
	}

	[Fact]
	public void LinkMessageOpensTheStoreAndBackButtonCloses()
	{
		Play.Start("Game");
		Play.Do("send SocialManager OpenSns TelvovoGame", "send WebViewManager ReceivedMessage uniwebview://com.example.app");
		Assert.Contains("web view hidden\nopened URL: https://play.google.com/store/apps/details?id=com.example.app", Play.Out());
		Assert.False(WebViewManager.instance.webviewChecker());

		Play.Do("send SocialManager OpenSns TelvovoGame", "send WebViewManager BackButtonPressed");
		Assert.Contains("web view hidden", Play.Out());
		Assert.False(WebViewManager.instance.webviewChecker());
	}

	[Fact]
	public void FailedPageIsNeverShown()
	{
		Play.Start("Game");
		// A default Android URL pointing at a missing file makes the load fail, so no show line
		// may appear.
		Play.Do("set WebViewManager URL_Android_Default file:///nowhere.html", "send SocialManager OpenSns TelvovoGame");
		Assert.DoesNotContain("web view shown", Play.Out());
	}

	[Fact]
	public void UrlFileIsFetchedAndCached()
	{
		Play.Start("Game");
		// The 0.1 second wait gives the URL file fetch time to write its copy into the temporary
		// cache.
		Play.Do("wait 0.1");
		Assert.Equal("https://www.example.com/news/\n", File.ReadAllText(Path.Combine(Application.temporaryCachePath, "WebViewURL.txt")));
		// The restart points GetFileURL at a missing file before the fetch runs, and the cached
		// copy must then be gone.
		Play.Start("Game", null, () => Play.Get<WebViewManager>("WebViewManager").GetFileURL = "file:///nowhere/WebViewURL.txt");
		Play.Do("wait 0.1");
		Assert.False(File.Exists(Path.Combine(Application.temporaryCachePath, "WebViewURL.txt")));
	}
}
