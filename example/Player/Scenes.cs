/*
 * The host's scenes and prefabs, built in code: only the objects, names, tags and fields that the
 * scripts look up or are wired to, and every script on at least one object. Art and sound are
 * blank placeholders: a clip or a sprite is only a name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register runs while Engine.Reset has left Engine.loading true, so AddComponent here sends no
/// Awake or OnEnable. The scene builders stored at the end run later inside Engine.Load, which
/// wakes their active objects only after the builder returns. amazon is read only when SplashScene
/// is built, at the first wait, so any earlier amazon command takes effect.
/// </summary>
public static class Scenes {
	/// <summary>GeneralScript.isAmazon in the first scene; null keeps the script's own.</summary>
	public static bool? amazon;

	/// <summary>
	/// The shared pivot for every placed obstacle and yarn: Place moves each piece here, and only
	/// its z rotation differs.
	/// </summary>
	static readonly Vector3 center = new Vector3(0, -32.8f, 0);

	/// <summary>Registers the prefabs under the paths the scripts load, and the three scenes.</summary>
	public static void Register() {
		// Yarn1 to Yarn4, each with YarnScript, a "yarn" sound at full volume and a collider.
		for (int i = 1; i <= 4; i++) {
			GameObject yarn = Make("Yarn" + i);
			yarn.AddComponent<YarnScript>();
			Sound(yarn, "yarn", 1);
			yarn.AddComponent<Collider2D>();
			Resources.Add("Obstacles/Yarn" + i, yarn);
		}
		// ToString("00") pads the number, so obstacle 7 is stored as "Obstacles/Obstacle07"; this
		// matches the prefabNumber strings below.
		for (int i = 1; i <= 21; i++) {
			Resources.Add("Obstacles/Obstacle" + i.ToString("00"), Obstacle(i));
		}

		// Unity prefabs cannot point at a scene object: the pieces ask a GameController on a prefab.
		GameController controller = Engine.Asset(Make("GameController")).AddComponent<GameController>();
		Scenery<BushScript>("Bush", bush => { });
		// The fence and grass pieces are wired to the asset controller made above, not to the
		// GameController that GameScene builds.
		Scenery<FenceBackScript>("FenceBack", fence => fence.gameController = controller);
		Scenery<FenceFrontScript>("FenceFront", fence => fence.gameController = controller);
		Scenery<GrassBackScript>("GrassBack", grass => grass.gameController = controller);
		Scenery<GrassFrontScript>("GrassFront", grass => grass.gameController = controller);
		// Each bkgAnim gets a "sound" child whose fade script names that child's own clip, for
		// example bkgAnim3 with "anim3" at volume 0.5.
		for (int i = 1; i <= 12; i++) {
			GameObject anim = Make("bkgAnim" + i);
			anim.AddComponent<BushScript>();
			GameObject sound = Make("sound", anim);
			Sound(sound, "anim" + i, 0.5f);
			sound.AddComponent<FadeSoundScript>().soundToFade = "anim" + i;
			Resources.Add("ScenarioElements/bkgAnim" + i, anim);
		}
		for (int i = 1; i <= 4; i++) {
			Scenery<CloudScript>("bkgCloud" + i, cloud => { });
		}

		// Set i: obstacle i (a round of 21), half the time 02 in every third set, then four yarns.
		for (int i = 1; i <= 34; i++) {
			GameObject set = Make("ObstacleSet" + i);
			set.AddComponent<ObstacleSetScript>().timeToNextSet = 0.5f;
			// This cycles through 1 to 21: set 22 gives (21 % 21) + 1 = 1, and set 34 gives 13.
			int number = (i - 1) % 21 + 1;
			// Obstacle 5 starts at 25 degrees and every other obstacle at 335; Quaternion.Euler
			// wraps each angle into 0..360.
			PrefabSpawner spawner = Place(Make("placeholderObstacle", set), number == 5 ? 25 : 335).AddComponent<PrefabSpawner>();
			spawner.prefabNumber = number.ToString("00");
			// Sets 3, 6 and so on up to 33 offer "02" as their alternative.
			if (i % 3 == 0) spawner.alternativePrefabNumber = "02";
			for (int k = 1; k <= 4; k++) {
				YarnPrefabSpawner yarn = Place(Make("placeholderYarn" + k, set), 335).AddComponent<YarnPrefabSpawner>();
				yarn.yarnNum = k;
				// The yarn delays step by 0.3 s: yarn 1 waits 0.8 s and yarn 4 waits 1.7 s.
				yarn.entryDelay = 0.5f + 0.3f * k;
			}
			// Only set 1 carries a built Obstacle01 at 345 degrees. Its alternative is loaded from
			// Resources, so this needs the Obstacle02 registered by the earlier loop.
			if (i == 1) {
				GameObject random = Place(Obstacle(1), 345);
				random.transform.parent = set.transform;
				random.AddComponent<RandomizeObstacle>().alternativeObstacle = (GameObject)Resources.Load("Obstacles/Obstacle02");
			}
			Resources.Add("ObstacleSets/ObstacleSet" + i, set);
		}

		// Engine.Reset clears this table, so Register must run after each Reset, as Player.Run
		// does.
		Engine.scenes["SplashScene"] = SplashScene;
		Engine.scenes["MainScene"] = MainScene;
		Engine.scenes["GameScene"] = GameScene;
	}

	/// <summary>A root tagged Obstacle that turns (03, 04 stay and idle; 05 comes from the left), with its collider child.</summary>
	static GameObject Obstacle(int number) {
		// The same two-digit string names the root and tells the collider script its obstacle
		// type.
		string type = number.ToString("00");
		GameObject root = Make("Obstacle" + type, null, "Obstacle");
		root.AddComponent<ObstacleAnimationScript>();
		root.AddComponent<Animator>();
		GameObject collider = Make("collider", root);
		collider.AddComponent<Collider2D>();
		collider.AddComponent<ObstacleColliderScript>().obstacleType = type;
		if (number == 3 || number == 4) {
			root.AddComponent<ObstacleFixedMoveScript>().body = collider;
			Clip(root, "enable", 3, "EndAnimIdle");
		} else if (number == 5) {
			root.AddComponent<ObstacleMoveFromLeftScript>().hitCollider = collider;
		} else {
			root.AddComponent<ObstacleMoveScript>();
		}
		// The bark clip lasts 0.1 s, which is three frames. It then sends PlaySound with the
		// argument "bark" to the sound child.
		if (number == 7) {
			GameObject sound = Make("sound", root);
			Sound(sound, "bark", 0.8f);
			sound.AddComponent<PlaySoundScript>().soundToFade = "bark";
			Clip(sound, "enable", 0.1f, "PlaySound", "bark");
		}
		return root;
	}

	/// <summary>
	/// The new() constraint is what AddComponent requires. wire may leave the component untouched,
	/// as the bush and clouds do.
	/// </summary>
	static void Scenery<T>(string name, System.Action<T> wire) where T : Component, new() {
		GameObject piece = Make(name);
		wire(piece.AddComponent<T>());
		Resources.Add("ScenarioElements/" + name, piece);
	}

	static void SplashScene() {
		GameObject splash = Make("splashscreen");
		splash.AddComponent<SplashScreenScript>();
		Clip(splash, "goOut", 1, "GoEnd");
		GameObject pool = Make("obstaclesPool");
		pool.AddComponent<ObstaclesPoolScript>();
		GeneralScript general = Make("GeneralScript").AddComponent<GeneralScript>();
		general.obstaclesPool = pool;
		// When amazon is null, the script keeps its own value.
		if (amazon != null) general.isAmazon = amazon.Value;
		Make("iAd").AddComponent<iAdScript>();
	}

	static void MainScene() {
		MakeCamera();
		GameObject controller = Make("StartSceneController");
		StartSceneControllerScript start = controller.AddComponent<StartSceneControllerScript>();
		// The music source starts at volume 0.
		start.audioSource = Sound(controller, "music", 0);
		// Each transition's clip ends by sending EndAnim to the transition object itself, whose
		// TransitionHelpScript holds a reference to the controller.
		start.transition = Transition("transition", controller, "hideHelp", "EndAnim");
		start.transitionTV = Transition("transitionTV", controller, "hideHelp", "EndAnim");
		// This Animator has no clips, so a trigger on it is logged but plays nothing.
		GameObject play = Make("BotPlay", null, "BotPlay");
		play.AddComponent<Animator>();
		play.AddComponent<ButtonScript>();
		GameObject welcome = Make("welcomePanel");
		welcome.AddComponent<WelcomeMenuScript>().scoreText = Label("hiscore", welcome, "");
		Make("mountains").AddComponent<MountainsScript>();
	}

	static void GameScene() {
		MakeCamera();
		GameObject controllerObject = Make("GameController");
		GameController controller = controllerObject.AddComponent<GameController>();
		controller.bushElements = Make("bushElements", controllerObject);
		controller.fenceBackElements = Make("fenceBackElements", controllerObject);
		controller.fenceFrontElements = Make("fenceFrontElements", controllerObject);
		controller.grassBackElements = Make("grassBackElements", controllerObject);
		controller.grassFrontElements = Make("grassFrontElements", controllerObject);
		controller.obstaclesElements = Make("obstaclesElements", controllerObject);

		GameObject managerObject = Make("GlobalManager");
		GlobalManager manager = managerObject.AddComponent<GlobalManager>();
		manager.gameController = controller;
		manager.scoreTitle = Label("scoreTitle", null, "SCORE");
		manager.scoreText = Label("score", null, "0");
		manager.hiscoreIndicator = Make("hiscoreIndicator");
		manager.hiscoreIndicator.AddComponent<HiscoreSound>();
		Sound(manager.hiscoreIndicator, "hiscore", 1);
		// Deactivation during the scene build sends nothing. Load's wake pass skips inactive
		// objects, so the indicator and the menu get no Awake until they are activated.
		manager.hiscoreIndicator.SetActive(false);
		manager.menu = Make("menu");
		manager.menu.AddComponent<InsideMenuScript>();
		// While its menu parent is inactive, GameObject.Find skips this BotPlay.
		Make("BotPlay", manager.menu, "BotPlay").AddComponent<Animator>();
		manager.insideMenuScoreText = Label("menuScore", manager.menu, "");
		manager.insideMenuHiScoreText = Label("menuHiScore", manager.menu, "");
		manager.menu.SetActive(false);
		manager.transition = Transition("transition", managerObject, "hideTransition", "EndAnim2");

		// Player.Hit looks the sheep up by this exact name and uses its Collider2D.
		manager.sheep = Make("sheep");
		manager.sheep.AddComponent<CharacterScript>();
		manager.sheep.AddComponent<Collider2D>();
		// These clips have a state and no message. For a clip's length, such as 0.6 s (18 frames)
		// for jump, GetCurrentAnimatorStateInfo reports the hash of that state, then 0.
		Clip(manager.sheep, "jump", 0.6f, null, null, "Base Layer.jumpOne");
		Clip(manager.sheep, "jump2", 0.8f, null, null, "Base Layer.jumpTwo");
		Clip(manager.sheep, "dodge", 0.6f, null, null, "Base Layer.dodge");

		GameObject particles = Make("particles");
		particles.AddComponent<ParticleSystem>();
		particles.AddComponent<Renderer>();
		ParticleSortingLayer sorting = particles.AddComponent<ParticleSortingLayer>();
		sorting.sortingLayerName = "Foreground";
		sorting.sortingOrder = 10;
		GameObject icon = Make("icon");
		icon.AddComponent<SpriteRenderer>();
		icon.AddComponent<Teste>().spriteImage = new Sprite { name = "sheepIcon" };
	}

	static void MakeCamera() {
		// The MainCamera tag is what Camera.main searches for.
		GameObject camera = Make("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<ControllingCameraAspectScript>();
	}

	static GameObject Transition(string name, GameObject controller, string trigger, string message) {
		GameObject transition = Make(name);
		Clip(transition, trigger, 0.5f, message);
		transition.AddComponent<TransitionHelpScript>().controller = controller;
		return transition;
	}

	/// <summary>
	/// The parent is set through Transform.parent, which runs Engine.Change. During a build or
	/// Register, that change sends no messages.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Place(GameObject go, float angle) {
		go.transform.position = center;
		go.transform.rotation = Quaternion.Euler(0, 0, angle);
		return go;
	}

	/// <summary>
	/// Each object gets one Animator. A second Clip call with the same trigger replaces the first
	/// clip.
	/// </summary>
	static void Clip(GameObject go, string trigger, float length, string message, string argument = null, string state = null) {
		Animator animator = go.GetComponent<Animator>() ?? go.AddComponent<Animator>();
		animator.clips[trigger] = new Animator.Clip { length = length, message = message, argument = argument, state = state };
	}

	/// <summary>
	/// Every call adds a further AudioSource, even on an object that already has one.
	/// </summary>
	static AudioSource Sound(GameObject go, string clip, float volume) {
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip);
		source.volume = volume;
		return source;
	}

	static Text Label(string name, GameObject parent, string text) {
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}
}
