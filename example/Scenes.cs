// The host's scenes: the objects that the game's scripts look up by name, with their Inspector
// values, as Unity's scene files would hold them. The URLs point at the files under stubs/server.
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
	static string strServer = "file://" + Path.Combine(AppContext.BaseDirectory, "server");

	// A name that is not known holds only the managers.
	public static void Build(string strScene)
	{
		// Managers are built first for every scene name, so they come before the scene's objects
		// in the engine's object list; the two checks below are exact, case-sensitive matches, and
		// the tests' "Load" matches neither.
		Managers();
		if (strScene == "Opening") Opening();
		if (strScene == "Game") Game();
	}

	// Every scene holds the persistent managers; a later scene's copies destroy themselves.
	static void Managers()
	{
		Obj("AppManager", null, typeof(AppManager));
		Obj("PPManager", null, typeof(PPManager));
		Obj("AudioManager", null, typeof(AudioManager));
		GameObject go = Obj("SocialManager", null, typeof(SocialManager));
		Host.SetField(go, "Android_StoreUrl", "https://play.google.com/store/apps/details?id=com.example.app");
		Host.SetField(go, "Android_TwitterUrl", "https://twitter.com/intent/tweet?text=example");
		Host.SetField(go, "Android_LineUrl", "https://line.me/R/msg/text/?example");
		WebViewManager wvm = Obj("WebViewManager", null, typeof(WebViewManager)).GetComponent<WebViewManager>();
		wvm.GetFileURL = strServer + "/web/WebViewURL.txt";
		wvm.URL_Android_Default = strServer + "/web/page.html";

		// All five ad components share this one object, so each GetComponent on goAds below finds
		// its own type; the banner and interstitial objects are children of it.
		GameObject goAds = Obj("AdsManager", null, typeof(AdsManager), typeof(AdsWWW), typeof(AdsManagerVideo), typeof(VideoReward), typeof(AdsManagerWall));
		AdsManager am = goAds.GetComponent<AdsManager>();
		// URL ends with "/" because the Ver and Setting file names are joined onto it; AdsTests
		// points it at its own folders the same way.
		am.C_AdsWWWInfo.URL = strServer + "/ads/";
		am.C_AdsWWWInfo.Ver = "AdsVer.txt";
		am.C_AdsWWWInfo.Setting = "AdsSetting.json";
		// One banner slot, matching the one-element CArr_AdsBanner; settings for banner numbers
		// above this count are skipped, as BannerNumbersAboveTheInspectorCountAreIgnored shows.
		am.iBannerNumInspector = 1;
		am.CArr_AdsBanner = new[] { new AdsDataClass.AdsBanner { gcAdsBanner = Obj("AdsBanner1", goAds, typeof(AdsManagerBanner), typeof(ZucksAdStartShowRelativeBanner)).GetComponent<AdsManagerBanner>() } };
		am.C_AdsInters.gcAdsInters = Obj("AdsInters", goAds, typeof(AdsManagerInters), typeof(ZucksAdStartShowInterstitial)).GetComponent<AdsManagerInters>();
		// video and wall are the components' own data objects, so the assignments below change the
		// components; the host's AddComponent fills in only string fields, so these objects have
		// to be created by the components themselves.
		AdsDataClass.AdsDataVideo video = goAds.GetComponent<AdsManagerVideo>().C_AdsDataVideo;
		video.UnityAdsGameId_Android = "1000001";
		// The second entry is the zone that showExecUnityAds 2 shows in AdsTests; a plain
		// setDispersion shows the default zone instead.
		video.ZoneName_Android = new[] { "rewardedVideoZone", "pictureZone" };
		video.C_VideoReward = goAds.GetComponent<VideoReward>();
		AdsDataClass.AdsDataWall wall = goAds.GetComponent<AdsManagerWall>().C_AdsDataWall;
		wall.ImPublisherId = "10001";
		wall.ImMediaId = "20001";
		wall.ImSpotId = "30001";
	}

	static void Opening()
	{
		// Tap starts inactive, and GameObject.Find skips inactive objects, so the Opening script
		// reaches it only through goTap; the label and typer are handed over the same way.
		GameObject goLabel = Obj("OpTextLabel", null, typeof(UILabel), typeof(TweenAlpha));
		GameObject goTyper = Obj("TyperText", null);
		Obj("TyperManager", goTyper, typeof(OpTypingText));
		GameObject goTap = Obj("Tap", null, typeof(UISprite));
		goTap.SetActive(false);
		Opening op = Obj("SceneManager", null, typeof(Opening)).GetComponent<Opening>();
		op.goTyperText = goTyper;
		op.goTap = goTap;
		op.uilOpText = goLabel.GetComponent<UILabel>();
		op.goMiddleObj = Obj("MiddleObj", null);
		op.goAllNotActive = Obj("AllNotActive", null);
	}

	static void Game()
	{
		GameObject goGauge = Obj("PowerGauge", null, typeof(UISprite));
		// Exp and Exphide start half full; in AdsTests one video reward takes them to 0.8 and a
		// second stops at 1.
		Obj("Exp", null, typeof(UISprite)).GetComponent<UISprite>().fillAmount = 0.5f;
		Obj("Exphide", null, typeof(UISprite)).GetComponent<UISprite>().fillAmount = 0.5f;
		Obj("BottomObj", null);
		Obj("vibe", null, typeof(UISprite)).GetComponent<UISprite>().spriteName = "vibe_on";

		GameObject goTalk = Obj("TalkWindow", null, typeof(TypingText));
		goTalk.GetComponent<TypingText>().fIntervalQ = 0.05f;
		Obj("TalkTap", goTalk, typeof(UISprite));
		Obj("TalkLabel", goTalk, typeof(UILabel));
		Obj("SceneManager", null, typeof(GameManager), typeof(StgBase)).GetComponent<GameManager>().goPowerGauge = goGauge;

		Obj("Bg01", null, typeof(BoxCollider), typeof(TouchAction));
		Obj("Trigger", null, typeof(BoxCollider));
		Obj("Circle", null, typeof(UISprite)).GetComponent<UISprite>().enabled = false;
		Obj("Button", null, typeof(UISprite), typeof(ButtonMotion));
		Obj("Eye", null, typeof(UISprite), typeof(UISpriteAnimation), typeof(EyeBlink));
		GameObject goFace = Obj("Face", null, typeof(UISprite), typeof(Mabataki));
		goFace.GetComponent<UISprite>().spriteName = "face_1";
		GameObject goEnemyEye = Obj("EnemyEye", goFace, typeof(UISprite), typeof(UISpriteAnimation));
		goFace.GetComponent<Mabataki>().goNicsEye = goEnemyEye;
		goFace.GetComponent<Mabataki>().uisaNicsEye = goEnemyEye.GetComponent<UISpriteAnimation>();
		Obj("Flash", null, typeof(UISprite), typeof(coloerChange));
		Obj("Fade", null, typeof(Destory_Fade));
		Obj("Mask", null, typeof(BoxCollider), typeof(UISprite));
		Obj("MaskOff", null, typeof(ForSerchModeMaskOff));

		// Off switches off these objects' components but leaves the objects active, so Find still
		// finds them by name, unlike Tap in the opening scene.
		Off(Obj("WebViewBatu", null, typeof(UISprite), typeof(BoxCollider)));
		Off(Obj("OverRayWebView", null, typeof(UISprite)));
		Off(Obj("WebViewMask", null, typeof(BoxCollider)));
		GameObject goReview = Obj("Review", null);
		Obj("btn", goReview, typeof(UISprite), typeof(BoxCollider)).GetComponent<UISprite>().spriteName = "Button_review_on";
		Obj("moji", goReview, typeof(UISprite)).GetComponent<UISprite>().spriteName = "Text_review1";
		Obj("Banner", null, typeof(ZucksAdStartShowBanner));
	}

	/// <summary>
	/// The parent is set before any component is added, and the components follow the Transform in
	/// the order given, so GetComponent&lt;T&gt; returns the first listed match.
	/// </summary>
	static GameObject Obj(string strName, GameObject goParent, params Type[] types)
	{
		GameObject go = new GameObject(strName);
		if (goParent != null) go.transform.parent = goParent.transform;
		foreach (Type t in types) go.AddComponent(t);
		return go;
	}

	static void Off(GameObject go)
	{
		foreach (Behaviour b in go.GetComponents<Behaviour>()) b.enabled = false;
	}
}
