/*
 * Runs the splash and main menus through Play command strings, then checks the log and the scene
 * objects: scene switch times, aspect labels and layout, the hiscore and music fade, the help and
 * the switch into the game, Escape, and the banner.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : PlayerTest {
	[Fact]
	public void SplashSwitchesToMainSceneAndLeavesOnGoOut() {
		// Each show logs the scene and the clock, so the splash is still up at 1.6 s and MainScene
		// is in at 1.8 s.
		string log = Play("wait 1.6; show; wait 0.2; show; wait 3");
		Assert.Contains("scene SplashScene, time 1.60", log);
		Assert.Contains("scene MainScene, time 1.80", log);
		Assert.True(log.IndexOf("trigger splashscreen: goOut") > log.IndexOf("scene MainScene, time"));
		Assert.Null(GameObject.Find("splashscreen"));
		Assert.NotNull(GameObject.Find("iAd"));
	}

	[Theory]
	[InlineData(2048, 1536, "ipad", 8, -0.8f, 0.6f)]
	[InlineData(1440, 960, "iphone4", 7.1f, -0.7f, 0.55f)]
	[InlineData(1920, 1080, "general", 6, 0, 1)]
	public void AspectLabelsTheScreenSizesTheGameCameraAndPlacesTheWelcomePanel(int width, int height, string aspect, float ortho, float x, float scale) {
		// Width over height picks the label: 2048x1536 is 4:3, 1440x960 is 3:2 and 1920x1080 is
		// 16:9.
		Play($"screen {width} {height}; wait 2");
		Assert.Equal(aspect, GeneralScript.instance.deviceAspect);
		Transform panel = GameObject.Find("welcomePanel").transform;
		Assert.Equal(x, panel.position.x);
		Assert.Equal(scale, panel.localScale.x);
		// A second run with the same screen goes on into the game so the game camera can be read.
		InGame("", $"screen {width} {height}");
		Assert.Equal(ortho, Camera.main.orthographicSize);
	}

	[Fact]
	public void MainMenuShowsTheHiScoreAndFadesTheMusicIn() {
		// PlayerPrefs reads this key=value file, so the menu starts with hiscore 7.
		File.WriteAllText(prefs, "HiScore=7\n");
		string log = Play("wait 3.2; show; wait 1");
		Assert.Contains("text hiscore: 7", log);
		Assert.True(log.IndexOf("play StartSceneController: music at volume 0") > log.IndexOf("time 3.20"));
		Assert.InRange(Find<AudioSource>("StartSceneController").volume, 0.6f, 0.65f);
	}

	[Fact]
	public void StartPlaysTheHelpOnceAndSwitchesToTheGameWhenItHides() {
		// Clock trace: 4 + 1 + 3.5 puts the first show at 8.5 s, still in MainScene, and the
		// second at 9.5 s, in GameScene.
		string log = Play("device AFTS; wait 4; key Space; wait 1; key Space; wait 3.5; show; wait 1; show");
		Assert.Equal(2, Count(log, "trigger BotPlay: Pressed"));
		Assert.Equal(1, Count(log, "trigger transitionTV: showHelp"));
		Assert.DoesNotContain("trigger transition: showHelp", log);
		Assert.Contains("scene MainScene, time 8.50", log);
		Assert.Contains("EndAnim\nscene GameScene\n", log);
		Assert.Contains("scene GameScene, time 9.50", log);
	}

	[Theory]
	[InlineData("wait 3; key Escape")]
	[InlineData("wait 4; key Space; wait 6; key Escape")]
	[InlineData("seed 1; wait 4; key Space; wait 5.9; hit Obstacle; wait 3; key Escape")]
	public void EscapeQuitsOnAndroidOnly(string commands) {
		// Application.Quit logs quit, and the same steps on the default Linux platform must not
		// quit.
		Assert.Contains("quit\n", Play("platform Android; " + commands + "; wait 1; show"));
		Assert.DoesNotContain("quit\n", Play(commands + "; wait 1; show"));
	}

	[Fact]
	public void BannerScriptStaysAcrossScenesAndDoesNothing() {
		string log = InGame("hit Obstacle; wait 3; key Space; wait 1");
		Assert.NotNull(GameObject.Find("iAd"));
		Assert.DoesNotContain("Banner", log);
		Assert.DoesNotContain("exception", log);
	}
}
