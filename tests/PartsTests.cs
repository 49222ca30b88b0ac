/*
 * Checks single components outside any scene: AudioController volumes and engine sources,
 * localized text, the banner and interstitial calls of AndroidSDKAdmob, the calls AndroidSDK
 * passes to the Android activity, camera shake, brake mark lifetime, the scrolling level-info
 * strip, and MathHelpers. Each component is added to a fresh GameObject, and Engine.Run or
 * Engine.Step drives its updates on simulated time. Ad and platform calls are checked only through
 * the text they append to Log, either by the order of the lines or by counting exact lines.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	/// <summary>
	/// This exact log line is written each time an interstitial load is requested, and Count
	/// compares against it.
	/// </summary>
	const string Interstitial = "Ad: interstitial ca-app-pub-0000000000000000/1111111111 loaded";

	/// <summary>
	/// Counts only the lines equal to the given one after trailing whitespace such as a carriage
	/// return is trimmed, so a longer line that contains the text does not count.
	/// </summary>
	static int Count(string text, string line)
	{
		return text.Split('\n').Count(l => l.TrimEnd() == line);
	}

	// The sources in the order of Awake: music, button click, ..., engine 0..4 at 6..10, ...
	static AudioSource[] Audio(out AudioController audio)
	{
		GameObject go = new GameObject("Audio");
		audio = go.AddComponent<AudioController>();
		return go.GetComponents<AudioSource>();
	}

	[Fact]
	public void MusicAndSoundSwitchesSetTheVolumes()
	{
		AudioSource[] sources = Audio(out AudioController audio);
		// The starting volumes are kept so that the last check can prove soundOn restores each
		// one.
		float[] volumes = sources.Select(s => s.volume).ToArray();
		audio.musicOff();
		audio.soundOff();
		Assert.All(sources, s => Assert.Equal(0, s.volume));
		audio.musicOn();
		// musicOn brings back only the music source at 0.1, and the click source stays silent
		// until soundOn.
		Assert.Equal(0.1f, sources[0].volume);
		Assert.Equal(0, sources[1].volume);
		audio.soundOn();
		Assert.Equal(volumes, sources.Select(s => s.volume));
	}

	[Fact]
	public void EngineSoundPlaysStopsAndClampsItsPitch()
	{
		AudioSource[] sources = Audio(out AudioController audio);
		audio.playSFXEngine(2);
		// Only engine 2, at source index 8, starts playing.
		Assert.Equal(new[] { false, false, true, false, false }, sources.Skip(6).Take(5).Select(s => s.isPlaying));
		audio.stopSFXEngine(2);
		Assert.False(sources[8].isPlaying);

		// Pitch is clamped to the range 1 to 3: 0.5 rises to 1, 2 stays 2, and 5 falls to 3.
		foreach (var (pitch, set) in new[] { (0.5f, 1f), (2f, 2f), (5f, 3f) })
		{
			audio.setPitchSFXEngine(2, pitch);
			Assert.Equal(set, sources[8].pitch);
		}
	}

	[Fact]
	public void TextIsInEachOfTheEightLanguagesAndEmptyInAnother()
	{
		// Indices 0 to 7 are the eight languages, and index 8 lies outside them and gives an empty
		// string.
		string[] play = { "开始", "놉니다", "JOUER", "SPIELEN", "JUGAR", "JOGAR", "遊玩", "遊びます", "" };
		for (int language = 0; language < play.Length; language++)
		{
			PlayerPrefs.SetInt("Language", language);
			Assert.Equal(play[language], LocalizationTool.Instance.SetText(LocalizationTool.LabelID.PLAY));
		}
	}

	[Fact]
	public void BannerIsLoadedHiddenAndShown()
	{
		AndroidSDKAdmob ads = AndroidSDKAdmob.Instance;
		ads.showBannerAD();
		ads.hideBannerAD();
		ads.displayBannerAD();
		Assert.Equal(new[] { "Ad: banner ca-app-pub-0000000000000000/0000000000 loaded", "Ad: banner hidden", "Ad: banner shown" }, Log.Split('\n').Where(l => l.StartsWith("Ad:")));
	}

	[Fact]
	public void InterstitialIsRequestedWhenNotLoadedShownWhenLoadedAndRequestedAgainWhenClosed()
	{
		AndroidSDKAdmob ads = AndroidSDKAdmob.Instance;
		ads.showInterstitialAD();
		// The first call finds nothing loaded, so it only requests an ad.
		Assert.Equal(1, Count(Log, Interstitial));
		Assert.DoesNotContain("Ad: interstitial shown", Log);

		// Now an ad is loaded, so it is shown and a new one is requested at once, and that second
		// request leaves an ad loaded.
		ads.showInterstitialAD();
		Assert.Equal(1, Count(Log, "Ad: interstitial shown"));
		Assert.Equal(2, Count(Log, Interstitial));
		Assert.True(ads._InterstitialAd.IsLoaded());
	}

	[Fact]
	public void PhoneCallsReachTheActivity()
	{
		AndroidSDK sdk = AndroidSDK.Instance;
		sdk.showBanner();
		sdk.showBannerInPos(1);
		sdk.closeBanner();
		sdk.showInsterstitial();
		sdk.showInsterstitialInPos(2);
		sdk.purchase("com.x.y");
		sdk.rate();
		sdk.share();
		sdk.showInfo("hi");
		sdk.exitGame();
		sdk.submitScore("board", 12);
		sdk.showLeaderboards();
		// Each wrapper call maps to one activity call in order; for example, exitGame becomes
		// showExit() and showBannerInPos(1) becomes showBanner(1).
		Assert.Equal(new[] { "showBanner()", "showBanner(1)", "closeBanner()", "showInterstitial()", "showInterstitial(2)", "purchase(com.x.y)", "rate()", "share()", "showInfo(hi)", "showExit()", "submitScore(board, 12)", "showLeaderboards()" }.Select(c => "currentActivity." + c),
			Log.Split('\n', StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void CameraShakeAlternatesInXAndSettlesAfterTwentyFrames()
	{
		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0.5f, 1, 2);
		CameraEffect effect = camera.AddComponent<CameraEffect>();
		// Until startShake is called, the camera keeps its position through 0.2 s.
		Engine.Run(0.2f);
		Assert.Equal(new Vector3(0.5f, 1, 2), camera.transform.position);

		effect.startShake();
		// Starting from 1 makes the first shaken frame expect a negative x, and every later frame
		// must flip the sign.
		float last = 1;
		for (int i = 1; i < 20; i++)
		{
			Engine.Step();
			float x = camera.transform.position.x;
			Assert.True(x * last < 0, "frame " + i + " x " + x);
			last = x;
		}
		Engine.Step();
		// After twenty frames x is set to 0, while y and z keep their values.
		Assert.Equal(new Vector3(0, 1, 2), camera.transform.position);
	}

	[Fact]
	public void BrakeMarkIsGoneOneSecondAfterItStarts()
	{
		GameObject mark = new GameObject("BrakeMark");
		mark.AddComponent<BrakeMark>();
		Engine.Step();
		// Removal is expected between these two steps, so the mark lives about one second after
		// its first frame.
		Engine.Run(0.98f);
		Assert.True(mark != null);
		Engine.Step();
		Assert.True(mark == null);
	}

	[Fact]
	public void LevelInfoStripMovesLeftAndLoopsPastItsEnd()
	{
		Transform strip = new GameObject("Strip").transform;
		strip.gameObject.AddComponent<UI_LevelInfoMove>();
		Engine.Run(0.2f);
		// The strip moves left at 1 unit per second, so 0.2 s gives x -0.2.
		Assert.Equal(-0.2f, strip.position.x, 4);

		strip.position = new Vector3(-29.75f, 0, 0);
		Engine.Run(0.04f);
		Assert.Equal(-29.79f, strip.position.x, 3);
		Engine.Step();
		// One more step carries x past its end, and the strip reappears at +29.79, the mirror of
		// its last x.
		Assert.Equal(29.79f, strip.position.x, 3);
	}

	[Fact]
	public void PowNaturalRaisesToNaturalPowersAndTreatsNegativeAsZero()
	{
		Assert.Equal(1, MathHelpers.PowNatural(3, 0));
		Assert.Equal(3, MathHelpers.PowNatural(3, 1));
		Assert.Equal(9, MathHelpers.PowNatural(3, 2));
		Assert.Equal(32, MathHelpers.PowNatural(2, 5));
		// A negative exponent is treated as zero and gives 1.
		Assert.Equal(1, MathHelpers.PowNatural(3, -2));
	}

	[Fact]
	public void MaxAbsKeepsTheSignOfTheFirstLargestMagnitude()
	{
		Assert.Equal(0, MathHelpers.MaxAbs());
		Assert.Equal(-7, MathHelpers.MaxAbs(1, -7, 3));
		// With equal magnitudes the first value wins, so the result is 5 rather than -5, and no
		// arguments give 0.
		Assert.Equal(5, MathHelpers.MaxAbs(5, -5));
	}
}
