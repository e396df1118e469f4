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
		Assert.Same(kind[0], general.GetGameObject("01"));
		kind[0].SetActive(true);
		Assert.Same(kind[1], general.GetGameObject("01"));
		general.GetGameObject("03").SetActive(true);
		Engine.output = new StringWriter();
		Assert.Null(general.GetGameObject("03"));
		Assert.StartsWith("NOT FOUND", Engine.output.ToString());
		GameObject replacement = new GameObject("fresh");
		replacement.SetActive(false);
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
		Assert.All(sets.Skip(1).Zip(sets), pair => Assert.NotSame(pair.First, pair.Second));
		Assert.Equal(34, sets.Distinct().Count());
		GameObject elsewhere = new GameObject("elsewhere");
		GameObject cloud = general.GetCloudObject(), anim = general.GetAnimObject();
		foreach (GameObject go in new[] { cloud, anim }) {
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
				Assert.Equal(1, scripts.Count(s => s.shouldGenerateChild && !s.hasCreatedNext));
				Assert.DoesNotContain(pieces, g => g.transform.eulerAngles.z > end && g.transform.eulerAngles.z < 180);
			}
			Assert.Contains(Children(controller.bushElements), g => g.name == "Bush(Clone)" && g.activeInHierarchy);
		}
		Assert.Contains(Children(controller.bushElements), g => g.name.StartsWith("bkgAnim"));
	}

	[Fact]
	public void SetsComeOneAfterAnotherAndPlaceTheirPooledObjects() {
		InGame("wait 0.45");
		GameObject elements = Object.FindObjectOfType<GameController>().obstaclesElements;
		Assert.Empty(Children(elements));
		GameObject[] pooled = Children(GeneralScript.instance.obstaclesPool);
		Frames(5);
		GameObject set = Assert.Single(Children(elements));
		Frames(60);
		Assert.Equal(new[] { "Obstacle02(Clone)", "Yarn1(Clone)", "Yarn2(Clone)", "Yarn3(Clone)", "Yarn4(Clone)" }, Children(set).Select(g => g.name));
		Assert.All(Children(set), g => Assert.Contains(g, pooled));
		int frames = 0;
		while (set && frames++ < 300) Frames(1);
		Assert.InRange(frames, 1, 120);
		Assert.Empty(Children(elements));
		Frames(12);
		Assert.NotSame(set, Assert.Single(Children(elements)));
	}
}
