/*
 * Checks the pools and the flow of scenery and obstacles in a round: pool sizes and hand-out
 * order, random set picks, resets, chaining of scenery pieces, arrival and return of sets and
 * obstacles, random alternatives, sounds that follow an angle, and rendering settings.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : PlayerTest {
	[Fact]
	public void PoolsAreFilledAndHandOutTheFirstInactiveObject() {
		string log = Play("wait 1");
		GeneralScript general = GeneralScript.instance;
		GameObject[] pool = Children(general.obstaclesPool);
		Assert.Equal(20, pool.Count(g => g.name == "Yarn3(Clone)"));
		Assert.Equal(8, pool.Count(g => g.name == "Obstacle21(Clone)"));
		Assert.Equal(1, pool.Count(g => g.name == "Obstacle03(Clone)"));
		Assert.Equal(1, pool.Count(g => g.name == "Obstacle04(Clone)"));
		Assert.Equal(12, pool.Count(g => g.name.StartsWith("bkgAnim")));
		Assert.Equal(20, pool.Count(g => g.name.StartsWith("bkgCloud")));
		Assert.DoesNotContain(pool, g => g.activeInHierarchy);
		GameObject[] kind = pool.Where(g => g.name == "Obstacle01(Clone)").ToArray();
		// GetGameObject hands out the first inactive object of a kind in pool order, and the next
		// one once that is active.
		Assert.Same(kind[0], general.GetGameObject("01"));
		kind[0].SetActive(true);
		Assert.Same(kind[1], general.GetGameObject("01"));
		general.GetGameObject("03").SetActive(true);
		Engine.output = new StringWriter();
		Assert.Null(general.GetGameObject("03"));
		Assert.StartsWith("NOT FOUND", Engine.output.ToString());
		GameObject replacement = new GameObject("fresh");
		replacement.SetActive(false);
		// With kind[0] swapped out for the replacement and every other 01 active, the replacement
		// is handed out even after kind[0] goes inactive again.
		general.RemoveObjectFromListAndAdd(kind[0], "01", replacement);
		kind[0].SetActive(false);
		foreach (GameObject go in kind.Skip(1)) go.SetActive(true);
		Assert.Same(replacement, general.GetGameObject("01"));
	}

	[Fact]
	public void RandomPicksDoNotRepeatAndResetsReturnCloudsAndAnims() {
		Play("seed 3; wait 1");
		GeneralScript general = GeneralScript.instance;
		Object[] sets = Enumerable.Range(0, 200).Select(i => general.GetObstacleSetObject()).ToArray();
		// Zipping the picks with themselves shifted by one pairs each pick with the one before, so
		// no set comes twice in a row; with seed 3, 200 picks give 34 distinct sets.
		Assert.All(sets.Skip(1).Zip(sets), pair => Assert.NotSame(pair.First, pair.Second));
		Assert.Equal(34, sets.Distinct().Count());
		GameObject elsewhere = new GameObject("elsewhere");
		GameObject cloud = general.GetCloudObject(), anim = general.GetAnimObject();
		foreach (GameObject go in new[] { cloud, anim }) {
			// Once moved out and active they are no longer handed out, yet the resets must still
			// bring them back inactive under the pool.
			go.transform.parent = elsewhere.transform;
			go.SetActive(true);
		}
		Assert.NotSame(cloud, general.GetCloudObject());
		Assert.NotSame(anim, general.GetAnimObject());
		general.ResetCloudObjects();
		general.ResetAnimObjects();
		foreach (GameObject go in new[] { cloud, anim }) {
			Assert.False(go.activeInHierarchy);
			Assert.Equal(general.obstaclesPool.transform, go.transform.parent);
		}
	}

	[Fact]
	public void SceneryChainsEachPieceOnceAndSendsItBackOutOfView() {
		InGame("");
		GameController controller = Object.FindObjectOfType<GameController>();
		for (int second = 0; second < 30; second++) {
			Frames(30);
			var chains = new[] { (controller.fenceBackElements, 25), (controller.fenceFrontElements, 50), (controller.grassBackElements, 40), (controller.grassFrontElements, 40) };
			foreach ((GameObject parent, int end) in chains) {
				GameObject[] pieces = Children(parent).Where(g => g.activeInHierarchy).ToArray();
				dynamic[] scripts = pieces.Select(g => (dynamic)g.GetComponents<MonoBehaviour>()[0]).ToArray();
				// Exactly one active piece per chain may still make its successor, so each chain
				// grows from one end at a time.
				Assert.Equal(1, scripts.Count(s => s.shouldGenerateChild && !s.hasCreatedNext));
				// Euler angles lie in 0 to 360, so a piece between the chain's end and 180 has
				// passed the end and should be gone; angles above 180 are the other side.
				Assert.DoesNotContain(pieces, g => g.transform.eulerAngles.z > end && g.transform.eulerAngles.z < 180);
			}
			Assert.Contains(Children(controller.bushElements), g => g.name == "Bush(Clone)" && g.activeInHierarchy);
		}
		Assert.Contains(Children(controller.bushElements), g => g.name.StartsWith("bkgAnim"));
	}

	[Fact]
	public void SetsComeOneAfterAnotherAndPlaceTheirPooledObjects() {
		// InGame reaches 9.0 s, so wait 0.45 stops just before the first set arrives.
		InGame("wait 0.45");
		GameObject elements = Object.FindObjectOfType<GameController>().obstaclesElements;
		Assert.Empty(Children(elements));
		GameObject[] pooled = Children(GeneralScript.instance.obstaclesPool);
		Frames(5);
		GameObject set = Assert.Single(Children(elements));
		Frames(60);
		Assert.Equal(new[] { "Obstacle02(Clone)", "Yarn1(Clone)", "Yarn2(Clone)", "Yarn3(Clone)", "Yarn4(Clone)" }, Children(set).Select(g => g.name));
		Assert.All(Children(set), g => Assert.Contains(g, pooled));
		// The loop waits for the set to be destroyed, capped at 300 frames so a set that stays
		// fails the range check instead of hanging.
		int frames = 0;
		while (set && frames++ < 300) Frames(1);
		Assert.InRange(frames, 1, 120);
		Assert.Empty(Children(elements));
		Frames(12);
		Assert.NotSame(set, Assert.Single(Children(elements)));
	}

	[Theory]
	[InlineData("02", 28, 3)]
	[InlineData("05", 332, 4)]
	[InlineData("03", 0, 90)]
	public void ObstaclesGoBackToThePoolWhenTheyLeaveTheViewOrIdleOut(string number, float angle, int frames) {
		InGame("");
		GameObject obstacle = Place(GeneralScript.instance.GetGameObject(number), angle);
		// The obstacle stays active for frames - 1 frames and is back in the pool on the next: 02
		// at 28° after 3, 05 at 332° after 4, 03 at 0° idles out after 90.
		Frames(frames - 1);
		Assert.True(obstacle.activeInHierarchy);
		Frames(1);
		Assert.False(obstacle.activeInHierarchy);
		Assert.Equal(GeneralScript.instance.obstaclesPool.transform, obstacle.transform.parent);
	}

	[Fact]
	public void SpawnersAndRandomizersTakeTheirAlternativeAboutHalfTheTime() {
		InGame("");
		int alternatives = 0, swaps = 0;
		for (int i = 0; i < 40; i++) {
			GameObject spawning = (GameObject)Object.Instantiate(Resources.Load("ObstacleSets/ObstacleSet6"));
			GameObject randomizing = (GameObject)Object.Instantiate(Resources.Load("ObstacleSets/ObstacleSet1"));
			Frames(2);
			alternatives += Children(spawning).Count(g => g.name == "Obstacle02(Clone)");
			swaps += Children(randomizing).Count(g => g.name == "Obstacle02(Clone)");
			GameObject[] placed = Children(spawning).Concat(Children(randomizing)).Where(g => !g.name.StartsWith("placeholder")).ToArray();
			Assert.Equal(3, placed.Length);
			foreach (GameObject go in placed) {
				// Putting the placed objects back inactive under the pool and destroying both sets
				// resets things for the next try.
				go.transform.parent = GeneralScript.instance.obstaclesPool.transform;
				go.SetActive(false);
			}
			Object.Destroy(spawning);
			Object.Destroy(randomizing);
		}
		// Each alternative should come in about half of the 40 tries, allowing 12 to 28.
		Assert.InRange(alternatives, 12, 28);
		Assert.InRange(swaps, 12, 28);
	}

	[Theory]
	[InlineData(0, 345, 0.25f)]
	[InlineData(0, 5, 0.5f)]
	[InlineData(0, 17.5f, 0.25f)]
	[InlineData(0, 330, 0)]
	[InlineData(1, 340, 0.4f)]
	[InlineData(1, 0, 0.8f)]
	[InlineData(1, 17.5f, 0.4f)]
	[InlineData(1, 100, 0)]
	public void SoundsFollowTheAngleOfTheirParent(int child, float angle, float volume) {
		InGame("");
		// With rotation stopped the parent keeps its angle, so the volume depends on the angle
		// alone: for child 1 it is 0.8 at 0°, 0.4 at 17.5° or 340°, and 0 at 100°.
		GlobalManager.baseRotationSpeed = 0;
		GameObject parent = Place(child == 0 ? GeneralScript.instance.GetAnimObject() : GeneralScript.instance.GetGameObject("07"), angle);
		Frames(4);
		AudioSource source = parent.transform.GetChild(child).GetComponent<AudioSource>();
		Assert.True(source.isPlaying);
		Assert.Equal(volume, source.volume, 3);
	}

	[Fact]
	public void RenderingHelpersSetTheSortingLayerAndTheSprite() {
		Assert.DoesNotContain("no receiver", Play("wait 2; send BotPlay Go"));
		Assert.NotNull(Object.FindObjectOfType<MountainsScript>());
		InGame("");
		Assert.Equal("Foreground", Find<Renderer>("particles").sortingLayerName);
		Assert.Equal(10, Find<Renderer>("particles").sortingOrder);
		Assert.Equal("sheepIcon", Find<SpriteRenderer>("icon").sprite.name);
	}
}
