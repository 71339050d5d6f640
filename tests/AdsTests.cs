/*
 * These tests run the ad managers in the host and cover the settings download, caching by version,
 * banner slots, video rewards, the full-screen ad and banners hiding. Each test starts a scene
 * through Play, lets host time pass for the settings fetch, then reads component fields,
 * PlayerPrefs and the printed output.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests
{
	// A copy of the settings server whose version and banner switch time a test sets.
	static string Server(string strVer, string strSwitchTime)
	{
		// Each call makes a fresh directory, so each server holds only this version file and a
		// settings file with a single banner entry, number 1.
		string strDir = Play.NewDir();
		Directory.CreateDirectory(strDir);
		File.WriteAllText(Path.Combine(strDir, "AdsVer.txt"), strVer);
		File.WriteAllText(Path.Combine(strDir, "AdsSetting.json"), "[{\"adType\":\"banner\",\"number\":1,\"switchTime\":" + strSwitchTime + "}]");
		return strDir;
	}

	static float SwitchTime(string strServer, string strDataDir)
	{
		// "Load" builds only the managers; the callback points AdsManager at the given folder,
		// with the trailing "/" that the file names are appended to.
		Play.Start("Load", strDataDir, () => Play.Get<AdsManager>("AdsManager").C_AdsWWWInfo.URL = "file://" + strServer + "/");
		// Host time has to pass for the settings fetch before the banner value is read; the assert
		// holds even when the folder is missing.
		Play.Do("wait 0.2");
		Assert.Contains("Unity Ads initialized: 1000001", Play.Out());
		return AdsManager.instance.CArr_AdsBanner[0].gcAdsBanner.C_AdsDataBanner.fSwitchTime;
	}

	[Fact]
	public void SettingsAreDownloadedCachedAndApplied()
	{
		string strDir = Play.NewDir();
		Play.Start("Game", strDir);
		Play.Do("wait 0.2");
		Assert.Contains("Unity Ads initialized: 1000001", Play.Out());
		AdsDataClass.AdsDataBanner banner = Play.Get<AdsManagerBanner>("AdsBanner1").C_AdsDataBanner;
		// These values come from the default server's settings, not from any folder made by
		// Server.
		Assert.Equal(new object[] { 30f, 40, 60 }, new object[] { banner.fSwitchTime, banner.iRateNend, banner.iRateZucks });
		AdsDataClass.AdsDataInters inters = Play.Get<AdsManagerInters>("AdsInters").C_AdsDataInters;
		Assert.Equal(new object[] { 3, 3, 60f, 20, 30, 50 }, new object[] { inters.iFrequency, inters.iFrequencyTemp, inters.fInterval, inters.iRateNend, inters.iRateZucks, inters.iRateIm });
		// A successful download leaves both a cached copy of the settings and the version number,
		// 1 here, in PlayerPrefs.
		Assert.True(File.Exists(Path.Combine(Application.temporaryCachePath, "AdsSetting.json")));
		Assert.Equal(1, PlayerPrefs.GetInt("AdsVer_AndroidPub"));
	}

	[Fact]
	public void VersionDecidesBetweenDownloadAndCache()
	{
		string strDataDir = Play.NewDir();
		// Every call but the last shares strDataDir; this first call finds no stored version, so
		// version 2 is downloaded and 10 is applied.
		Assert.Equal(10f, SwitchTime(Server("2", "10.0"), strDataDir));
		// Not newer: the cache, not the server's new settings.
		Assert.Equal(10f, SwitchTime(Server("2", "20.0"), strDataDir));
		// Newer: downloaded again.
		Assert.Equal(30f, SwitchTime(Server("3", "30.0"), strDataDir));
		// No server: the cache while a version is stored; without one AdAwake still runs.
		Assert.Equal(30f, SwitchTime("/nowhere", strDataDir));
		// A new data directory with no server leaves the banner's float at 0, its default.
		Assert.Equal(0f, SwitchTime("/nowhere", Play.NewDir()));
	}

	[Fact]
	public void BannerNumbersAboveTheInspectorCountAreIgnored()
	{
		Play.Start("Game", null, () =>
		{
			AdsManager am = Play.Get<AdsManager>("AdsManager");
			am.iBannerNumInspector = 2;
			// A second banner component, put on the interstitial object, fills the new slot; with
			// the count raised to 2, the file's entry for banner 2 gives it 15.
			am.CArr_AdsBanner = am.CArr_AdsBanner.Concat(new[] { new AdsDataClass.AdsBanner { gcAdsBanner = Play.Obj("AdsInters").AddComponent<AdsManagerBanner>() } }).ToArray();
		});
		Play.Do("wait 0.2");
		Assert.Equal(15f, AdsManager.instance.CArr_AdsBanner[1].gcAdsBanner.C_AdsDataBanner.fSwitchTime);
		// With the default count of 1, banner 2 of the same file is skipped and the rest applies.
		Play.Start("Game");
		Play.Do("wait 0.2");
		Assert.Equal(30f, AdsManager.instance.CArr_AdsBanner[0].gcAdsBanner.C_AdsDataBanner.fSwitchTime);
	}

	[Fact]
	public void VideoRewardRaisesExpAndShowsThePopup()
	{
		Play.Start("Game");
		Play.Do("wait 0.2", "send AdsManager setDispersion");
		Assert.Contains("video ad shown: (default)", Play.Out());
		// One reward adds 0.3: 0.5 becomes 0.8 on both sprites and in the stored Power value.
		Assert.Equal(0.8f, Play.Get<UISprite>("Exp").fillAmount, 3);
		Assert.Equal(0.8f, Play.Get<UISprite>("Exphide").fillAmount, 3);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("Power"), 3);
		// The popup and gray screen are prefab clones, named with "(Clone)" by Instantiate and
		// parented under BottomObj.
		Assert.Equal("BottomObj", Play.Obj("UnityAdsPopUpComp(Clone)").transform.parent.gameObject.name);
		GameObject goGray = Play.Obj("GrayScreen(Clone)");
		Assert.Equal("BottomObj", goGray.transform.parent.gameObject.name);
		Assert.Equal(4999, goGray.GetComponent<UISprite>().depth);
		// A second reward from 0.8 fills the gauge to 1, no further.
		Play.Do("send AdsManager setDispersion");
		Assert.Equal(1f, Play.Get<UISprite>("Exp").fillAmount);
		Assert.Equal(1f, PlayerPrefs.GetFloat("Power"));

		Play.Do("send AdsManager showExecUnityAds 2");
		Assert.Contains("video ad shown: pictureZone", Play.Out());
	}

	[Fact]
	public void VideoResultsOtherThanFinished()
	{
		Play.Start("Game");
		Play.Do("wait 0.2");
		// Skipped: no reward; the character falls only with an empty power gauge.
		Advertisement.resultForTest = ShowResult.Skipped;
		Play.Do("send AdsManager setDispersion");
		Assert.False(Play.Get<StgBase>("SceneManager").bDead);
		Play.Get<UISprite>("PowerGauge").fillAmount = 0;
		Play.Do("send AdsManager setDispersion");
		Assert.True(Play.Get<StgBase>("SceneManager").bDead);
		// The value is still the starting 0.5, because the skipped shows gave no reward.
		Assert.Equal(0.5f, Play.Get<UISprite>("Exp").fillAmount);

		// Failed gives the reward, as the code says.
		Advertisement.resultForTest = ShowResult.Failed;
		Play.Do("send AdsManager setDispersion");
		Assert.Equal(0.8f, Play.Get<UISprite>("Exp").fillAmount, 3);
		Assert.NotNull(GameObject.Find("GrayScreen(Clone)"));
	}

	[Fact]
	public void FullScreenAdShowsOnlyWhenRegistered()
	{
		Play.Start("Game");
		Play.Do("send AdsManager setShow");
		Assert.Contains("i-mobile full-screen ad shown: 30001", Play.Out());
		// With ImMediaId null the full-screen ad counts as not registered and prints nothing.
		Play.Start("Game", null, () => Play.Get<AdsManagerWall>("AdsManager").C_AdsDataWall.ImMediaId = null);
		Play.Do("send AdsManager setShow");
		Assert.DoesNotContain("i-mobile", Play.Out());
	}

	[Fact]
	public void BannersShowAtStartAndHideWhenDestroyed()
	{
		Play.Start("Game");
		Assert.Contains("Zucks banner shown: Banner", Play.Out());
		Play.Do("send AppManager setMoveScene Load");
		Assert.Contains("Zucks banner hidden: Banner", Play.Out());
		Object.Destroy(AdsManager.instance.gameObject);
		// One host step at the fixed 0.02 s deltaTime, after which both ad children report hidden.
		Play.Do("wait 0.02");
		string strOut = Play.Out();
		Assert.Contains("Zucks interstitial hidden", strOut);
		Assert.Contains("Zucks banner hidden: AdsBanner1", strOut);
	}
}
