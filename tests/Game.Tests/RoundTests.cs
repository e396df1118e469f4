/*
 * Plays into a round with InGame and checks what input, yarn pickups and a hit do: the sheep's
 * moves, the yarn's flight to its tray spot, the stop and the game-over menu with hiscore
 * handling, the restart into a fresh round, and recording per build.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : PlayerTest {
	[Fact]
	public void KeysTapsAndSwipesJumpDoubleJumpAndSlide() {
		string log = InGame("key UpArrow; wait 0.1; key UpArrow; wait 1; key UpArrow; wait 0.3; key UpArrow; wait 1; key DownArrow; wait 1;"
			+ "tap 10 10; wait 1; swipe 0 0 0 50; wait 1; swipe 0 50 0 0; wait 1; swipe 0 0 3 5; wait 1");
		// Substring(15) strips the 15-character prefix "trigger sheep: ".
		string[] moves = log.Split('\n').Where(l => l.StartsWith("trigger sheep: ")).Select(l => l.Substring(15)).ToArray();
		// Two quick Up presses give jump then jump2; the tap, the upward swipe and the short
		// 3-by-5 swipe each jump, and the downward swipe dodges like Down.
		Assert.Equal(new[] { "jump", "jump2", "jump", "jump2", "dodge", "jump", "jump", "dodge", "jump" }, moves);
	}

	[Fact]
	public void YarnCountsOnceAtContactAndScoresWhenItReachesTheTray() {
		// Two hits in a row must play the yarn sound only once.
		string log = InGame("wait 1.4; hit Yarn; hit Yarn");
		GameObject yarn = GameObject.Find("Yarn1(Clone)");
		Assert.Equal(1, Count(log, "play Yarn1(Clone): yarn"));
		// The hiscore is written to the file at contact, while the shown score only turns 1 when
		// the yarn lands 21 frames later; one frame after that the yarn is back in the pool.
		Assert.Contains("HiScore=1", File.ReadAllText(prefs));
		Assert.Equal("0", Find<Text>("score").text);
		Frames(21);
		Assert.Equal("1", Find<Text>("score").text);
		Assert.Equal(-25.32f, yarn.transform.position.y, 3);
		Assert.Equal(16.38f, yarn.transform.eulerAngles.z, 3);
		Frames(1);
		Assert.False(yarn.activeInHierarchy);
		Assert.Equal(GeneralScript.instance.obstaclesPool.transform, yarn.transform.parent);
		// A yarn that is placed but never touched returns to the pool within two frames.
		GameObject untouched = Place(GeneralScript.instance.GetGameObject("Yarn2"), 29.5f);
		Frames(2);
		Assert.False(untouched.activeInHierarchy);
		Assert.Equal(GeneralScript.instance.obstaclesPool.transform, untouched.transform.parent);
	}

	[Theory]
	[InlineData("ipad", "Yarn1", -23.2f, 16.72f)]
	[InlineData("iphone4", "Yarn3", -27.6f, 14.9f)]
	[InlineData("general", "Yarn4", -30.15f, 14.3f)]
	public void YarnFliesToTheTraySpotOfItsNumberAndAspect(string aspect, string kind, float y, float angle) {
		InGame("");
		GeneralScript.instance.deviceAspect = aspect;
		GameObject yarn = Place(GeneralScript.instance.GetGameObject(kind), 5);
		// Sending the trigger handler by message makes the yarn count as touched without a
		// collision.
		yarn.SendMessage("OnTriggerEnter2D", null);
		Frames(20);
		Assert.Equal(y, yarn.transform.position.y, 3);
		Assert.Equal(angle, yarn.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void HitStopsTheRunAndOpensTheMenuWithANewHiScore() {
		InGame("wait 1.4; hit Yarn; wait 1; hit Obstacle");
		GameObject sheep = GameObject.Find("sheep");
		// On the hit frame only the collider is off; a frame later the sheep object is gone and
		// the run has stopped.
		Assert.False(sheep.GetComponent<Collider2D>().enabled);
		Frames(1);
		Assert.False(sheep);
		Assert.False(GlobalManager.isRunning);
		Frames(4);
		// The rotation speed is not yet zero 5 frames on and is zero by frame 7.
		Assert.NotEqual(0, GlobalManager.baseRotationSpeed);
		Frames(2);
		Assert.Equal(0, GlobalManager.baseRotationSpeed);
		// A fresh log keeps only what follows from here.
		StringWriter log = new StringWriter();
		Engine.output = log;
		Frames(12);
		Assert.Contains("leaderboard hiscores: 1", log.ToString());
		Assert.True(GameObject.Find("hiscoreIndicator").activeInHierarchy);
		Assert.Equal("1", Find<GlobalManager>("GlobalManager").insideMenuHiScoreText.text);
		// Score and title stay on for 47 more frames; on the next one the menu shows the score and
		// hides them.
		Frames(47);
		Assert.True(Find<Text>("score").enabled);
		Frames(1);
		Assert.Equal("1", Find<Text>("menuScore").text);
		Assert.False(Find<Text>("score").enabled);
		Assert.False(Find<Text>("scoreTitle").enabled);
		// The indicator sound first plays on the 13th frame after that.
		Frames(12);
		Assert.DoesNotContain("play hiscoreIndicator", log.ToString());
		Frames(1);
		Assert.Contains("play hiscoreIndicator", log.ToString());
	}

	[Fact]
	public void HitBelowTheSavedHiScoreShowsTheSavedOne() {
		File.WriteAllText(prefs, "HiScore=5\n");
		// The hit at score 0 stays below the saved 5, so no report or indicator follows, and input
		// on the menu moves no sheep.
		string log = InGame("wait 0.9; hit Obstacle; wait 2.5; show; key UpArrow; tap 1 1; wait 1");
		Assert.Contains("text menuScore: 0\ntext menuHiScore: 5\n", log);
		Assert.DoesNotContain("leaderboard", log);
		Assert.Null(GameObject.Find("hiscoreIndicator"));
		Assert.DoesNotContain("trigger sheep", log);
	}

	[Theory]
	[InlineData("screen 2048 1536", 0, 1.3f)]
	[InlineData("screen 1440 960", 0, 1.2f)]
	[InlineData("screen 1920 1080", 2, 1)]
	public void GameOverMenuPlacesItselfAndRestartsOnceIntoAFreshRound(string screen, float x, float scale) {
		// Two Space presses plus a direct SelectRestart must still give a single transition.
		string log = InGame("wait 0.9; hit Obstacle; wait 2.5; key DownArrow; wait 0.1; key Space; wait 0.5; key Space; send GlobalManager SelectRestart; wait 1.6", screen);
		Transform menu = GameObject.Find("menu").transform;
		Assert.Equal(new Vector3(x, -0.4f, 0).ToString(), menu.position.ToString());
		Assert.Equal(scale, menu.localScale.x);
		Assert.Equal(1, Count(log, "trigger transition: showTransition"));
		Assert.Contains("Everyplay.ShowSharingModal", log);
		// On reset the set holding the hit obstacle is destroyed, pooled obstacles and clouds go
		// back inactive, and only placeholders stay in the sets.
		GameObject hit = GlobalManager.objectHit.transform.parent.gameObject;
		GameObject elements = Object.FindObjectOfType<GameController>().obstaclesElements;
		Assert.Contains("Reset", log);
		Assert.False(hit);
		GameObject[] pool = Children(GeneralScript.instance.obstaclesPool);
		Assert.Equal(8, pool.Count(g => g.name == "Obstacle02(Clone)"));
		Assert.DoesNotContain(pool, g => g.activeInHierarchy);
		Assert.All(Children(elements), set => Assert.All(Children(set), g => Assert.StartsWith("placeholder", g.name)));
		Assert.Equal(20, pool.Count(g => g.name.StartsWith("bkgCloud")));
		StringWriter after = new StringWriter();
		Engine.output = after;
		// 70 frames later the transition hides and GameScene reloads with score 0 and the run
		// going.
		Frames(70);
		Assert.Contains("trigger transition: hideTransition\nEndAnim2\nscene GameScene\n", after.ToString());
		Assert.Equal("0", Find<Text>("score").text);
		Assert.True(GlobalManager.isRunning);
	}

	[Fact]
	public void NonAmazonBuildsRecordTheRoundAndAmazonBuildsDoNot() {
		// The clock reaches 13.1 s at the first show (4 + 5 + 2 + 2.1); recording stops between
		// the two shows, then the share dialog opens.
		string log = InGame("wait 2; hit Obstacle; wait 2.1; show; wait 0.2; show; key DownArrow; wait 0.1", "amazon false");
		string[] calls = log.Split('\n').Where(l => l.StartsWith("Everyplay") || l.StartsWith("scene GameScene,")).ToArray();
		Assert.Equal(new[] { "Everyplay.SetMaxRecordingMinutesLength 1", "Everyplay.StartRecording", "Everyplay.StartRecording",
			"Everyplay.SetMetadata score=0", "scene GameScene, time 13.10", "Everyplay.StopRecording", "scene GameScene, time 13.30",
			"Everyplay.ShowSharingModal: the share dialog would open" }, calls);
		// The default run only sets the length limit and opens the share dialog.
		log = InGame("wait 2; hit Obstacle; wait 2.5; key DownArrow; wait 0.1");
		Assert.Equal(new[] { "Everyplay.SetMaxRecordingMinutesLength 1", "Everyplay.ShowSharingModal: the share dialog would open" },
			log.Split('\n').Where(l => l.StartsWith("Everyplay")));
	}
}
