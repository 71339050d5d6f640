/*
 * These tests run the game scene in the host and cover the vibration toggle, saved progress across
 * restarts, PPManager's key scheme, managers surviving a scene change, typed talk text, the tap
 * marker and sprite effects. Each test drives the scene through Play commands ("send", "set",
 * "wait", "tap", "quit") and checks fields, PlayerPrefs and printed output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void VibeToggleFollowsTheSprite()
	{
		Play.Start("Game");
		UISprite vibe = Play.Get<UISprite>("vibe");
		// This drains the output so far, so the checks below see only what the toggle prints.
		Play.Out();
		Play.Do("send AppManager setVibeOn");
		Assert.Equal("vibe_off", vibe.spriteName);
		Assert.False(AppManager.instance.bVibeStatus);
		Assert.Contains("sound played: cancel", Play.Out());
		Play.Do("send AppManager setVibeOn");
		Assert.Equal("vibe_on", vibe.spriteName);
		Assert.True(AppManager.instance.bVibeStatus);
		string strOut = Play.Out();
		Assert.Contains("sound played: button", strOut);
		Assert.Contains("vibration", strOut);
	}

	[Fact]
	public void ProgressSurvivesARestartAndQuitSavesTheStages()
	{
		string strDir = Play.NewDir();
		Play.Start("Game", strDir);
		// The fields are set directly and "quit" writes them out; the restart with the same
		// directory reads them back.
		Play.Do("send PPManager setPPBg 3", "set PPManager iClearStgNum 4", "set AppManager iChallengeStgNum 2", "quit");
		Play.Start("Game", strDir);
		Play.Do("send PPManager getPPBg Bg");
		Assert.Contains("getPPBg => 3", Play.Out());
		Assert.Equal(4, PPManager.instance.iClearStgNum);
		Assert.Equal(2, PPManager.instance.iChallengeStgNum);

		// A challenge stage of 0 is not saved: the stored 2 stays.
		Play.Do("set PPManager iClearStgNum 5", "quit");
		Play.Start("Game", strDir);
		Assert.Equal(5, PPManager.instance.iClearStgNum);
		Assert.Equal(2, PPManager.instance.iChallengeStgNum);
	}

	[Fact]
	public void PPManagerKeysCacheAndWipe()
	{
		Play.Start("Load");
		PPManager pp = PPManager.instance;
		// Keys carry a prefix: ("A", 2) becomes "ThinkA2", 5 becomes "Talk5" and 4 becomes
		// "UseItem4", so the bare "A2" is not found.
		pp.setPPThinkCheck("A", 2);
		pp.setPPTalk(5);
		pp.setPPUseItem(4);
		Assert.True(pp.getPPThinkCheck("ThinkA2"));
		Assert.False(pp.getPPThinkCheck("A2"));
		Assert.Equal(5, pp.getPPTalk("Talk5"));
		Assert.True(pp.getPPUseItem("UseItem4"));
		pp.setPPTalkDelete(5);
		Assert.Equal(0, pp.getPPTalk("Talk5"));

		// "Review" goes to iReviewFlg, not iReview, and other keys go straight to PlayerPrefs;
		// deleteAllPP below clears PlayerPrefs but leaves iReviewFlg at 1.
		pp.setPP("Review", 1);
		pp.setPP("Other", 7);
		Assert.Equal(1, pp.iReviewFlg);
		Assert.Equal(0, pp.iReview);
		Assert.Equal(7, PlayerPrefs.GetInt("Other"));
		PlayerPrefs.SetInt("ClearStgNum", 9);
		pp.getPP("ClearStgNum");
		Assert.Equal(9, pp.iClearStgNum);

		pp.deleteAllPP();
		Assert.False(PlayerPrefs.HasKey("Other"));
		Assert.Equal(1, pp.iReviewFlg);
	}

	[Fact]
	public void SceneChangeKeepsOneOfEachManager()
	{
		Play.Start("Game");
		// The new scene's toggle is matched to the stored state.
		Play.Do("send AppManager setVibeOn", "send AppManager setMoveScene Game", "wait 0.1");
		Assert.Equal("vibe_off", Play.Get<UISprite>("vibe").spriteName);
		Assert.Contains("scene loaded: Game", Play.Out());
		Assert.Single(Engine.objects, go => go.name == "AppManager");
		Assert.Single(Engine.objects, go => go.name == "AdsManager");
		Assert.Single(Engine.objects, go => go.name == "SceneManager");
		Assert.True(AppManager.instance);
	}

	[Fact]
	public void TalkWindowTypesWithItsTapPrompt()
	{
		Play.Start("Game");
		GameObject goTap = Play.Obj("TalkTap");
		goTap.SetActive(false);
		// "@" stands for a line break, so "Hello@there" ends as "Hello\nthere", and the message
		// field is emptied once it is typed.
		Play.Do("set TalkWindow strMessageText Hello@there", "wait 0.2");
		Assert.True(goTap.activeSelf);
		Assert.StartsWith("He", Play.Get<UILabel>("TalkLabel").text);
		Play.Do("wait 1");
		Assert.Equal("Hello\nthere", Play.Get<UILabel>("TalkLabel").text);
		Assert.Equal("", Play.Get<TypingText>("TalkWindow").strMessageText);

		// A speed flag hides the prompt while typing and shows it again at the end.
		Play.Do("set TalkWindow bHighSpeed true", "set TalkWindow strMessageText Go", "wait 0.06");
		Assert.False(goTap.activeSelf);
		Play.Do("wait 0.5");
		Assert.True(goTap.activeSelf);
		Assert.Equal("Go", Play.Get<UILabel>("TalkLabel").text);
	}

	[Fact]
	public void MarkerFollowsTheAnswerLine()
	{
		Play.Start("Game");
		Transform marker = Play.Obj("Circle").transform;
		// A tap at (10, -20) places the marker at (10, 0), and a tap at (12, -40) leaves it there;
		// a tap at (5, 30) moves it to (5, 30) and switches off the colliders of both Bg01 and
		// Trigger.
		Play.Do("tap Bg01 10 -20");
		Assert.True(Play.Get<UISprite>("Circle").enabled);
		Assert.Equal(new Vector3(10, 0, 0), marker.position);
		Assert.True(Play.Get<BoxCollider>("Bg01").enabled);
		Play.Do("tap Bg01 12 -40");
		Assert.Equal(new Vector3(10, 0, 0), marker.position);
		Play.Do("tap Bg01 5 30");
		Assert.Equal(new Vector3(5, 30, 0), marker.position);
		Assert.False(Play.Get<BoxCollider>("Bg01").enabled);
		Assert.False(Play.Get<BoxCollider>("Trigger").enabled);
		// Its collider off, the background takes no tap.
		Play.Do("tap Bg01 10 -20");
		Assert.Equal(new Vector3(5, 30, 0), marker.position);
	}

	[Fact]
	public void SpriteEffects()
	{
		Play.Start("Game");
		// Hover bounce.
		Play.Do("send Button OnHover true", "wait 0.2");
		Assert.Equal(1.5f, Play.Obj("Button").transform.localScale.x, 3);
		Play.Do("send Button OnHover false", "wait 0.2");
		Assert.Equal(1f, Play.Obj("Button").transform.localScale.x, 3);

		// Blink: replays within 1–5 s; Mabataki pauses its eye after 0.9 s.
		Play.Out();
		// Five seconds covers the longest blink wait of the 1–5 s range.
		Play.Do("wait 5");
		Assert.Contains("animation played: Eye", Play.Out());
		UISpriteAnimation eye = Play.Get<UISpriteAnimation>("EnemyEye");
		Assert.False(eye.enabled);
		// One pause of 14–15 s at a time: in 30 s the eye comes back twice.
		int iBack = 0;
		// 300 steps of 0.1 s make 30 s; a step is counted when the eye goes from off to on.
		for (int i = 0; i < 300; i++)
		{
			bool bWas = eye.enabled;
			Play.Do("wait 0.1");
			if (!bWas && eye.enabled) iBack++;
		}
		Assert.Equal(2, iBack);

		// Colour flash every 0.5 s.
		UISprite flash = Play.Get<UISprite>("Flash");
		Color first = flash.color;
		Play.Do("wait 0.5");
		Assert.NotEqual(first, flash.color);

		// Fading Flash removes it, so Find gives null; the mask loses its collider and is drawn at
		// depth 64.
		Play.Do("send Fade setDestory_Fade Flash", "send MaskOff setMaskOff");
		Assert.Null(GameObject.Find("Flash"));
		Assert.False(Play.Get<BoxCollider>("Mask").enabled);
		Assert.Equal(64, Play.Get<UISprite>("Mask").depth);
	}
}
