using System.Linq;
using UnityEngine;
using Xunit;

public class OpeningTests
{
	[Fact]
	public void OpeningTypesEachLineAndMovesOn()
	{
		Play.Start("Opening");
		Assert.Contains("sound played: saiban", Play.Out());
		Assert.Equal(0.3f, Play.Get<AudioManager>("AudioManager").gameObject.GetComponents<AudioSource>().First(a => a.clip.name == "saiban").volume);
		OpTypingText typer = Play.Get<OpTypingText>("TyperManager");
		UILabel label = Play.Get<UILabel>("OpTextLabel");
		Play.Do("wait 2");
		Assert.StartsWith("The c", label.text);
		Assert.Equal(0.1f, typer.fIntervalQ);
		Assert.Equal(new Color(1, 0, 0, 1), label.color);
		Assert.True(Play.Obj("Tap").activeSelf);

		// A tap on a "Next" line while it types speeds it up 1 s later; it goes on, then ends.
		Play.Do("tap Tap");
		Assert.Contains("sound played: button", Play.Out());
		Play.Do("wait 1");
		Assert.Equal(0.01f, typer.fIntervalQ);
		Assert.DoesNotContain("Here", label.text);
		Play.Do("wait 2");
		Assert.Equal("The court will now come to order.\nCall the first witness.", label.text);

		// The next tap hides Tap and goes on to line 2: High speed, white.
		Play.Do("tap Tap");
		Assert.False(Play.Obj("Tap").activeSelf);
		Play.Do("wait 1.1");
		Assert.Equal(0.05f, typer.fIntervalQ);
		Assert.Equal(new Color(1, 1, 1, 1), label.color);
		Play.Do("wait 3", "tap Tap", "wait 1.5");
		Assert.StartsWith("Th", label.text);
		Assert.Equal(new Color(1, 0, 0, 1), label.color);

		// The last line: a tap while it types only speeds it up; after it, the opening ends.
		Play.Do("tap Tap");
		Assert.Equal(0.01f, typer.fIntervalQ);
		Assert.True(Play.Obj("TyperText").activeSelf);
		Play.Do("wait 2");
		Assert.Equal("Then tell the court\nexactly what you saw.", label.text);
		Opening op = Play.Get<Opening>("SceneManager");
		Play.Do("tap Tap");
		Assert.False(Play.Obj("TyperText").activeSelf);
		Assert.False(Play.Obj("Tap").activeSelf);
		Assert.Equal(3f, Play.Get<TweenAlpha>("OpTextLabel").duration);
		Play.Out();
		Play.Do("wait 3.1");
		string strOut = Play.Out();
		Assert.True(strOut.IndexOf("sound stopped: saiban") < strOut.IndexOf("scene loaded: Load"));
		Assert.Equal("Game", AppManager.instance.strLoadScene);
		Assert.Empty(Play.Get<AudioManager>("AudioManager").gameObject.GetComponents<AudioSource>());
		GameObject goFade = (GameObject)Play.Field(op, "goSceneFadeOut");
		Assert.Equal("BlackFadeOut(Clone)", goFade.name);
		Assert.Equal("MiddleObj", goFade.transform.parent.gameObject.name);
		Assert.Equal(Vector3.zero, goFade.transform.localPosition);
		Assert.Equal(Vector3.one, goFade.transform.localScale);
	}

	[Fact]
	public void CsvGridKeepsQuotesAndDropsTheLastFieldAndTheEmptyLastLine()
	{
		string[,] grid = MyLib.MyCSV.SplitCsvGrid("a,\"say \"\"hi\"\", ok\",,x\nb,c\nlast,line,kept,z");
		Assert.Equal(3, grid.GetLength(0));
		Assert.Equal(3, grid.GetLength(1));
		Assert.Equal(new[] { "a", "say \"hi\", ok", "" }, new[] { grid[0, 0], grid[0, 1], grid[0, 2] });
		// "b,c" loses its last field and leaves the rest of its row null.
		Assert.Equal("b", grid[1, 0]);
		Assert.Null(grid[1, 1]);
		// A last record without a newline is kept; the empty line after a newline is not.
		Assert.Equal("kept", grid[2, 2]);
		Assert.Equal(1, MyLib.MyCSV.SplitCsvGrid("a,b\n").GetLength(0));
	}

	[Fact]
	public void SoundFadesToStopAndIsDestroyed()
	{
		Play.Start("Load");
		AudioManager am = AudioManager.instance;
		am._SetData("saiban", enumSoundType.BGM, false, 0.3f, true);
		am._Play("saiban");
		AudioSource source = am.gameObject.GetComponents<AudioSource>().First(a => a.clip.name == "saiban");
		am._StopEffect("saiban", 1f);
		Play.Do("wait 0.5");
		Assert.True(source.isPlaying);
		Assert.InRange(source.volume, 0.1f, 0.2f);
		Play.Do("wait 0.6");
		Assert.False(source.isPlaying);
		Assert.Equal(0f, source.volume);

		// A name never registered is no error and plays nothing; destroy-all leaves no sound.
		Play.Out();
		am._Play("never");
		am._StopEffect("never", 1f);
		am._ALLSoundDestroy();
		am._Play("saiban");
		Play.Do("wait 0.1");
		Assert.Empty(am.gameObject.GetComponents<AudioSource>());
		Assert.DoesNotContain("sound", Play.Out());
	}
}
