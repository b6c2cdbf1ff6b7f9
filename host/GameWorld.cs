// Builder of the game world: Finn and Jake on the launch field, the camera with the HUD, the pause
// popup and the popup containers, the game services, the spawners of helpers, enemies, birds and
// clouds, and the prefabs that the scripts instantiate.
using System.Linq;
using UnityEngine;

public static partial class Scenes {
	// the finish line and the helpers' names come from the data files; these are the scene's own values
	static readonly string[] helpers = { "Cloud", "Blastronaut", "Marceline", "Birds", "Comet", "Rainicorn", "LordMonochromicorn", "Ice" };
	static readonly string[] actions = { "CloudForce", "BlastronautForce", "MarcelineForce", "BirdsRider", "CometRider", "RainicornRider", "LordMonochromicornRider", "IceRider" };
	static readonly string[] finnAnimations = {
		"FinnIdle", "FinnFly1", "FinnFly2", "FinnFly3", "FinnFly4", "FinnFly5", "FinnFly6", "FinnCrash1", "FinnJakeCrash1", "FinnStop", "FinnJakeStop",
		"FinnBurried", "FinnCrater", "FinnOnFire", "FinnCosmonaut", "FinnBirds", "Finn1Birds", "Finn2Birds", "Finn3Birds", "Finn4Birds", "Finn5Birds",
		"FinnComet", "FinnCometRide", "FinnCometRelease", "FinnFrozen", "FinnRainicorn", "FinnLordMonochromicorn" };

	/// <summary>
	/// Binds the GameWorld builder to the GameWorldScene name, the same constant the
	/// GameWorldPreloader scene gives its LoadingScreen as next screen.
	/// </summary>
	static void RegisterGameWorld() {
		Engine.RegisterScene(GameWorldScene, GameWorld);
	}

	// an animated sprite: each clip has eight frames of 0.1 s
	static exSpriteAnimation Animated(GameObject g, WrapMode wrap, params string[] clips) {
		// Sprite gives the object a MeshRenderer, reusing one if present, plus an exSprite before
		// the animation component goes on.
		Sprite(g);
		exSpriteAnimation animation = g.AddComponent<exSpriteAnimation>();
		foreach (string name in clips) {
			exSpriteAnimClip clip = new exSpriteAnimClip { name = name, wrapMode = wrap };
			// Frame indices run 0 to 7 and frame times grow by 0.1 (0.1, 0.2 … 0.8), so each
			// clip's last frame sits at 0.8 s.
			for (int i = 0; i < 8; i++) { clip.frames.Add(i); clip.frameTimes.Add(0.1f * (i + 1)); }
			animation.animations.Add(clip);
		}
		return animation;
	}

	// a prefab that plays once and then removes itself
	static GameObject Effect(string name, float length) {
		GameObject g = Engine.Prefab(name);
		Sprite(g);
		// The clip plays on its own (auto true), and time -1 makes Clip put the DestroyGO event at
		// the clip's end. For the 0.5 s explosions that is at 0.5 s.
		Clip(g, name, length, "DestroyGO", -1, true);
		g.AddComponent<GameObjectDestroyer>();
		return g;
	}

	static GameObject Particle(string name) {
		GameObject g = Engine.Prefab(name);
		// The one clip is named like the prefab, plays once and starts by itself.
		Animated(g, WrapMode.Once, name).playAutomatically = true;
		// The particle gets a body so it can be moved by physics, with gravity off so
		// Physics.gravity (-600 in y) does not pull it down.
		g.AddComponent<Rigidbody>().useGravity = false;
		g.AddComponent<ParticleDeactivator>();
		return g;
	}

	/// <summary>
	/// Gravity is on unless the caller passes false. Birds, the comet ball and the penguin are
	/// built without it.
	/// </summary>
	static Rigidbody Body(GameObject g, bool gravity = true) {
		Rigidbody body = g.AddComponent<Rigidbody>();
		body.useGravity = gravity;
		return body;
	}

	static BoxCollider Trigger(GameObject g, float width, float height) {
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1);
		box.isTrigger = true;
		return box;
	}

	/// <summary>
	/// Builds an ActionIcon on a CommonButton. Mask (an exSoftClip) holds the MaskChild sprite,
	/// while Off and Bright are sprites beside the mask on the icon itself.
	/// </summary>
	static ActionIcon Icon(string name, GameObject parent, float x, float y) {
		ActionIcon icon = Button<CommonButton>(name, parent, x, y).gameObject.AddComponent<ActionIcon>();
		icon.mask = Add<exSoftClip>("Mask", icon.gameObject);
		icon.maskChild = Sprite(Obj("MaskChild", icon.mask.gameObject));
		icon.off = Sprite(Obj("Off", icon.gameObject));
		icon.bright = Sprite(Obj("Bright", icon.gameObject)).gameObject;
		return icon;
	}

	/// <summary>
	/// Builds the game world in dependency order. The data container, language manager and counter
	/// come first because many later scripts take them as fields; Finn is created before the
	/// spawners, riders, Jake and HUD that refer to him. The three popup prefabs are built last and
	/// handed to the PopupManager.
	/// </summary>
	static void GameWorld() {
		DataContainer data = Add<DataContainer>("DataContainer");
		data.gameData = Data("data.xml");
		LanguageManager language = Language();
		BeesCounter bees = Add<BeesCounter>("BeesCounter");

		Camera camera = MainCamera();
		GameObject cam = camera.gameObject;
		// The camera starts 300 units up, and the follower's first height entry is also 300.
		cam.transform.position = new Vector3(0, 300, -10);
		TargetFollower follower = cam.AddComponent<TargetFollower>();
		follower.widths = new[] { 0, 0 };
		follower.heights = new[] { 300, 0 };
		GameObject popups = Obj("Popups", cam, 0, 0, 5);

		GameObject tutorialsTop = Obj("TutorialsTop", cam, 0, 0, 4);
		// The aligner pins this tutorial container to the top of the screen. Its Left and Center
		// children are offsets below that edge.
		tutorialsTop.AddComponent<ScreenAligner>().position = ScreenAligner.Position.Top;
		Obj("Left", tutorialsTop, -300, -150);
		Obj("Center", tutorialsTop, 0, -250);
		GameObject tutorialsBottomRight = Obj("TutorialsBottomRight", cam, 0, 0, 4);
		tutorialsBottomRight.AddComponent<ScreenAligner>().position = ScreenAligner.Position.BottomRight;
		// Tappable gives the tutorial popup a 400 by 200 tap box and a renderer; the popup object
		// is then handed to the TutorialsManager.
		GameObject tutorialPopup = Tappable(Engine.Prefab("TutorialPopup"), 400, 200);
		tutorialPopup.tag = "TutorialPopup";
		tutorialPopup.AddComponent<TutorialPopup>();
		// The icon's atlas has ten tutorial element names.
		Sprite(Obj("Icon", tutorialPopup, -150), Atlas("tutorial_punt", "tutorial_mission", "tutorial_kick", "tutorial_ice", "tutorial_rainicorn", "tutorial_birds", "tutorial_comet", "tutorial_penguin", "tutorial_summary", "tutorial_upgrades"));
		Text("Title", tutorialPopup, 0, 60);
		Text("Text", tutorialPopup);
		TutorialsManager tutorials = Add<TutorialsManager>("TutorialsManager");
		tutorials.languageManager = language;
		tutorials.tutorialsData = Data("tutorials.xml");
		tutorials.tutorialPopup = tutorialPopup;
		tutorials.topContainer = tutorialsTop;
		tutorials.bottomRightContainer = tutorialsBottomRight;

		GameObject toast = Engine.Prefab("AchievementPopup");
		toast.AddComponent<AudioSource>();
		// The toast's 3 s clip sends DestroyGO at its end (3 s). The extra event sends
		// stopAnimation at 1 s, so the clip carries two events.
		Clip(toast, "AchievementInOut", 3, "DestroyGO").clip.AddEvent(new AnimationEvent { functionName = "stopAnimation", time = 1 });
		toast.AddComponent<GameObjectDestroyer>();
		AchievementPopup toastPopup = toast.AddComponent<AchievementPopup>();
		toastPopup.textMesh = Text("Text", toast);
		toastPopup.priceGroup = Obj("PriceGroup", toast, 150);
		Text("Price", toastPopup.priceGroup);
		toastPopup.starsBurst = Obj("StarsBurst", toast);
		Clip(toastPopup.starsBurst, "StarsBurst", 1);
		Sprite(Obj("CompleteIcon", toast, -150));
		AchievementsManager achievements = Add<AchievementsManager>("AchievementsManager");
		achievements.achievementData = Data("achievements.xml");
		achievements.languageManager = language;
		achievements.achievementPopup = toast;
		// Achievement toasts are placed under this camera child 250 units up, at z 3.
		achievements.container = Obj("AchievementsContainer", cam, 0, 250, 3).transform;

		// Centered at x 1,200,000 with width 2,400,000, the floor spans x 0 to 2,400,000. Centered
		// at y -100 with height 200, its top is at y 0.
		GameObject floor = Obj("Floor", null, 1200000, -100);
		floor.tag = "Floor";
		floor.AddComponent<BoxCollider>().size = new Vector3(2400000, 200, 1);
		// z 256 puts the mountains far behind the play layer; parallax is switched off in y.
		GameObject mountains = Obj("Mountains", null, 0, 300, 256);
		Sprite(mountains);
		mountains.AddComponent<FakeParallax>().parallaxInY = false;
		OutScreenPositionSwaper[] grounds = new OutScreenPositionSwaper[2];
		for (int i = 0; i < 2; i++) {
			GameObject ground = Obj("Ground" + (i + 1), null, 998 * i, -50, 1);
			Animated(ground, WrapMode.Once, "Ground");
			grounds[i] = ground.AddComponent<OutScreenPositionSwaper>();
			ground.AddComponent<OutScreenTextureSwaper>().dataContainer = data;
		}
		grounds[0].neighbor = grounds[1].gameObject;
		grounds[1].neighbor = grounds[0].gameObject;

		// Finn, his sprite and the rides and boosts that the helpers switch on
		GameObject finn = Obj("Finn", null, 0, 30);
		// Tagged "Finn" like the floor is tagged "Floor", so code can find him by tag.
		finn.tag = "Finn";
		Body(finn);
		// Finn's collider is solid (not a trigger), 60 by 60, and his body has gravity.
		finn.AddComponent<BoxCollider>().size = new Vector3(60, 60, 1);
		finn.AddComponent<AudioSource>();
		PlayerAI playerAI = finn.AddComponent<PlayerAI>();
		tutorials.player = playerAI;
		GameObject finnSprite = Obj("Sprite", finn);
		// The sprite is a child of Finn, so it moves with him while its clips change.
		Animated(finnSprite, WrapMode.Loop, finnAnimations);
		finnSprite.AddComponent<AnimationControl>();
		FinnScript finnScript = finn.AddComponent<FinnScript>();
		finnScript.dataContainer = data;
		finnScript.achievementsManager = achievements;
		finnScript.tutorialsManager = tutorials;
		finnScript.onFireVelocity = -1800;
		finnScript.cosmos = 12000;
		// The helm prefab falls under gravity and carries an OutScreenDeleter.
		finnScript.helm = Engine.Prefab("Helm");
		Sprite(finnScript.helm);
		Body(finnScript.helm);
		finnScript.helm.AddComponent<OutScreenDeleter>();
		finnScript.explosion = Effect("Explosion", 0.5f);
		finnScript.iceExplosion = Effect("IceExplosion", 0.5f);
		LevelWiner winer = finn.AddComponent<LevelWiner>();
		// LevelWiner starts disabled.
		winer.enabled = false;
		winer.GameOut = Engine.Prefab("GameOut");
		Sprite(winer.GameOut);
		AchievementTrigger princess = winer.GameOut.AddComponent<AchievementTrigger>();
		princess.achievementsManager = achievements;
		princess.achievementId = "achievement_princess";
		// The camera follower gets Finn as its target only after he exists.
		follower.target = finn;

		GameObject helpersSpawner = Obj("HelpersSpawner");
		GameObject feathers = Particle("Feathers"), birdsExplosion = Particle("BirdsExplosion"), iceShard = Particle("IceShard");
		FeathersSpawner feathersSpawner = Add<FeathersSpawner>("FeathersSpawner");
		feathersSpawner.particlesGO = new[] { feathers, birdsExplosion };
		GameObject cloudPuff = Particle("CloudPuff");
		MyParticleEmitter emitter = finn.AddComponent<MyParticleEmitter>();
		emitter.particlesGO = new[] { iceShard, cloudPuff };
		BirdsSpawner birdsSpawner = Add<BirdsSpawner>("BirdsSpawner");
		birdsSpawner.player = playerAI;
		birdsSpawner.featherSpawner = feathersSpawner;
		birdsSpawner.bird = Engine.Prefab("Bird");
		Sprite(birdsSpawner.bird);
		// Birds fly without gravity.
		Body(birdsSpawner.bird, false);
		birdsSpawner.bird.AddComponent<FlyingBird>().feathers = feathers;

		// Each rider gets its own anim clip name, which must be one of finnAnimations.
		BirdsRider birds = finn.AddComponent<BirdsRider>();
		birds.dataContainer = data;
		birds.feathersSpawner = feathersSpawner;
		birds.birdsSpawner = birdsSpawner;
		birds.explosion = birdsExplosion;
		birds.achievementsManager = achievements;
		birds.tutorialsManager = tutorials;
		birds.anim = "FinnBirds";
		CometRider comet = finn.AddComponent<CometRider>();
		comet.dataContainer = data;
		comet.achievementsManager = achievements;
		comet.tutorialsManager = tutorials;
		comet.anim = "FinnComet";
		comet.animRide = "FinnCometRide";
		// The comet rider alone gets extraTime 3, in addition to the shared time of 3 set in the
		// loop below.
		comet.extraTime = 3;
		comet.comet = Engine.Prefab("CometBall");
		Sprite(comet.comet);
		Body(comet.comet, false);
		comet.comet.AddComponent<Comet>();
		IceRider ice = finn.AddComponent<IceRider>();
		ice.achievementsManager = achievements;
		ice.tutorialsManager = tutorials;
		ice.anim = "FinnFrozen";
		ice.particle = iceShard;
		ice.qty = 5;
		ice.radius = 20;
		ice.velocityRatio = 0.5f;
		RainicornRider rainicorn = finn.AddComponent<RainicornRider>();
		rainicorn.dataContainer = data;
		rainicorn.achievementsManager = achievements;
		rainicorn.tutorialsManager = tutorials;
		rainicorn.anim = "FinnRainicorn";
		LordMonochromicornRider lord = finn.AddComponent<LordMonochromicornRider>();
		lord.dataContainer = data;
		lord.achievementsManager = achievements;
		lord.tutorialsManager = tutorials;
		lord.anim = "FinnLordMonochromicorn";
		// Runs after all five riders are on Finn. Every Rider component then present gets time 3,
		// vertical limit 100, the helpers spawner object, and is disabled. Components added after
		// this loop, such as the three forces below, are not touched by it.
		foreach (Rider rider in finn.GetComponents<Rider>()) {
			rider.time = 3;
			rider.verticalLimit = 100;
			rider.spawner = helpersSpawner;
			rider.enabled = false;
		}
		CloudForce cloud = finn.AddComponent<CloudForce>();
		BlastronautForce blastronaut = finn.AddComponent<BlastronautForce>();
		MarcelineForce marceline = finn.AddComponent<MarcelineForce>();
		cloud.dataContainer = blastronaut.dataContainer = marceline.dataContainer = data;
		cloud.achievementsManager = blastronaut.achievementsManager = marceline.achievementsManager = achievements;
		// The three forces also start disabled and share the data container and achievements
		// manager.
		cloud.enabled = blastronaut.enabled = marceline.enabled = false;

		// The script goes on the same object the riders received as their spawner.
		HelpersSpawner helpersScript = helpersSpawner.AddComponent<HelpersSpawner>();
		helpersScript.dataContainer = data;
		helpersScript.player = playerAI;
		helpersScript.min = 300;
		helpersScript.max = 1000000;
		// Select's index i pairs each helper name with actions[i]. The eight prefabs are built in
		// helpers order, each with a 200 by 200 trigger.
		helpersScript.gameObjects = helpers.Select((name, i) => {
			GameObject helper = Engine.Prefab(name);
			Sprite(helper);
			Trigger(helper, 200, 200);
			helper.AddComponent<ActionContainer>().action = actions[i];
			helper.AddComponent<OutScreenActivator>();
			return helper;
		}).ToArray();

		// Jake, who punts Finn off, follows him, kicks him on and rebounds him
		GameObject jake = Obj("Jake", null, -80, 50);
		Sprite(jake);
		// Jake's trigger is 100 by 100.
		Trigger(jake, 100, 100);
		// The punt clip is 0.5 s and does not start by itself.
		Clip(jake, "JakePunt", 0.5f);
		KickerLaunch launcher = jake.AddComponent<KickerLaunch>();
		launcher.dataContainer = data;
		launcher.tutorialsManager = tutorials;
		launcher.player = finn;
		launcher.cameraFollower = follower;
		KickerFollow kicker = jake.AddComponent<KickerFollow>();
		kicker.player = finn;
		kicker.dataContainer = data;
		// Finn's script and Jake's launch and follow scripts refer to each other through these
		// fields.
		finnScript.kicker = jake;
		// The bounce area sits 150 units up with a 300 by 300 trigger.
		BounceController bouncer = Add<BounceController>("BounceController", null, 0, 150);
		Trigger(bouncer.gameObject, 300, 300);
		bouncer.player = finnScript;
		// The checker is Finn's child, so it moves with him, and it holds both the bounce
		// controller and Finn's script.
		BounceChecker checker = Obj("BounceChecker", finn).AddComponent<BounceChecker>();
		Sprite(checker.gameObject);
		checker.bounceController = bouncer;
		checker.playerScript = finnScript;

		GameObject penguin = Engine.Prefab("Penguin");
		Body(penguin, false);
		Trigger(penguin, 80, 80);
		penguin.AddComponent<AudioSource>();
		EnemyAI enemy = penguin.AddComponent<EnemyAI>();
		enemy.speed = 300;
		enemy.attackSpeed = 900;
		enemy.minVerticalAttackLimit = 200;
		enemy.maxVerticalAttackLimit = 1000000;
		enemy.flyAnim = "PenguinFly";
		enemy.attackAnim = "PenguinAttack";
		enemy.explosionAnim = "PenguinExplosion";
		// Eleven enemy state components are added and every one is disabled here. None of them
		// runs until other code enables it.
		foreach (MonoBehaviour state in new MonoBehaviour[] { penguin.AddComponent<EnemyLimbo>(), penguin.AddComponent<EnemyAppearance>(), penguin.AddComponent<EnemyCircularMove>(),
				penguin.AddComponent<EnemyLimitsChecker>(), penguin.AddComponent<EnemyLifeChecker>(), penguin.AddComponent<EnemyWait>(), penguin.AddComponent<EnemyAttack>(),
				penguin.AddComponent<EnemyLinearMove>(), penguin.AddComponent<EnemyGo>(), penguin.AddComponent<EnemyGoBack>(), penguin.AddComponent<EnemyDeath>() }) state.enabled = false;
		GameObject penguinSprite = Obj("Sprite", penguin);
		// The sprite's clips are named from the enemy's own anim fields, so the names EnemyAI
		// plays always match clips that exist.
		Animated(penguinSprite, WrapMode.Loop, enemy.flyAnim, enemy.attackAnim, enemy.explosionAnim);
		penguinSprite.AddComponent<AnimationControl>();
		GameObject star = Obj("Star", penguin);
		Sprite(star);
		Clip(star, "Star", 0.5f);
		EnemiesSpawner enemies = Add<EnemiesSpawner>("EnemiesSpawner");
		enemies.player = finn;
		// The penguin is the only enemy prefab.
		enemies.gameObjects = new[] { penguin };
		enemies.min = 300;
		enemies.max = 1000000;
		// seconds is 4 and minSeconds is 1.
		enemies.seconds = 4;
		enemies.minSeconds = 1;

		GameObject cloudDecoration = Engine.Prefab("CloudDecoration");
		Animated(cloudDecoration, WrapMode.Loop, "Clouds");
		// RandomFrame and OutScreenActivator are added to each cloud prefab before its trigger.
		cloudDecoration.AddComponent<RandomFrame>();
		cloudDecoration.AddComponent<OutScreenActivator>();
		// the player flies through the clouds, which lie behind him, and leaves each in a puff
		Trigger(cloudDecoration, 300, 150).center = new Vector3(0, 0, -50);
		// Each cloud has its own ParticleContainer with 5 puffs at velocity ratio 0.5. Its sound
		// "cloud" is one of the clips the boot scene loads.
		ParticleContainer puff = cloudDecoration.AddComponent<ParticleContainer>();
		puff.particle = cloudPuff;
		puff.qty = 5;
		puff.velocityRatio = 0.5f;
		puff.sound = "cloud";
		// The cloud spawner sits at z 50, and clouds spawn every 0.5 s from height 1500 up.
		CloudsSpawner clouds = Add<CloudsSpawner>("CloudsSpawner", null, 0, 0, 50);
		clouds.player = finnScript;
		clouds.gameObjects = new[] { cloudDecoration };
		clouds.min = 1500;
		clouds.max = 1000000;
		clouds.seconds = 0.5f;

		// the HUD: power charger, distance bar, texts, pause and the kick and bounce icons
		GameObject hud = Obj("HUD", cam, 0, 0, 2);
		Clip(hud, "HudOut", 0.5f);
		// The charger's tap box is 200 by 200 at the lower left. Its needle is a child, and it
		// refers to Jake as its kicker.
		PowerCharger charger = Tappable(Obj("PowerCharger", hud, -300, -200), 200, 200).AddComponent<PowerCharger>();
		charger.kicker = jake;
		charger.needle = Obj("Needle", charger.gameObject);
		charger.speed = 1.2f;
		InGameGUI gui = hud.AddComponent<InGameGUI>();
		gui.languageManager = language;
		gui.dataContainer = data;
		gui.player = finn;
		gui.jake = jake;
		gui.bounceController = bouncer;
		gui.enemiesCounter = bees;
		gui.achievementsManager = achievements;
		GameObject bar = Obj("ProgressBar", hud, 0, 340);
		// The progress bar scales in x only; both marks start at its left, x -311.
		bar.AddComponent<GameObjectScaler>().scaleY = false;
		gui.finnMark = Obj("FinnMark", bar, -311).transform;
		gui.maxDistanceMark = Obj("MaxDistanceMark", bar, -311).transform;
		gui.distance = Text("Distance", hud, -400, 300);
		gui.high = Text("Height", hud, -200, 300);
		gui.velocity = Text("Speed", hud, 0, 300);
		gui.stars = Text("Stars", hud, 200, 300);
		gui.pauseButton = Button<CommonButton>("PauseButton", hud, 460, 330);
		// The blackout overlay is in front of the HUD (z -1), with its renderer disabled at start.
		gui.introBlackOut = Obj("IntroBlackOut", hud, 0, 0, -1);
		gui.introBlackOut.AddComponent<MeshRenderer>().enabled = false;
		gui.kickIcon = Icon("KickIcon", hud, 420, -300);
		gui.bounceIcon = Icon("BounceIcon", hud, 300, -300);

		// The pause popup starts 800 units above the camera's center. It holds PauseIn and
		// PauseOut clips of 0.5 s, neither of which plays by itself.
		GameObject pause = Obj("PausePopup", cam, 0, 800, 1);
		Clip(pause, "PauseIn", 0.5f);
		Clip(pause, "PauseOut", 0.5f);
		pause.AddComponent<UnstopableAnimation>();
		gui.pausePopup = pause.AddComponent<PausePopup>();
		gui.pausePopup.resumeButton = Button<CommonButton>("ResumeButton", pause, 0, 80);
		gui.pausePopup.resetButton = Button<CommonButton>("ResetButton", pause, 0, 0);
		// The exit button is only created, not stored on the popup.
		Button<ExitButton>("ExitButton", pause, 0, -80);

		// The money display sits at the upper right with its own in and out clips and a Value
		// text; it goes to the PopupManager as moneyContainer.
		GameObject money = Obj("Money", cam, 380, 300, 1);
		Clip(money, "MoneyIn", 0.5f);
		Clip(money, "MoneyOut", 0.5f);
		Text("Value", money);
		PopupManager manager = Add<PopupManager>("PopupManager");
		manager.container = popups;
		manager.player = finn;
		manager.launcher = jake;
		manager.moneyContainer = money;
		manager.achievementsManager = achievements;
		manager.languageManager = language;
		manager.dataContainer = data;
		manager.enemiesCounter = bees;
		manager.tutorialsManager = tutorials;
		manager.hud = hud;
		manager.summaryPosition = -1;
		manager.upgradesPosition = -1;
		manager.achievementsPosition = -1;
		manager.launchCutPosition = -2;
		// The launch cut is an Effect, so it plays its 1.5 s clip by itself and sends DestroyGO at
		// the end.
		manager.launchCut = Effect("SuperKickCut", 1.5f);
		// The three popups are built once here as prefabs; the PopupManager holds them.
		manager.summaryPopup = SummaryPrefab();
		manager.upgradePopup = UpgradesPrefab();
		manager.achievementsPopup = AchievementsPrefab();
	}

	/// <summary>
	/// Builds the summary popup with four stat rows. Row i sits at y 120 - 50i (120, 70, 20, -30),
	/// with the value at x -50, the score at x 100 and the medal at x 200.
	/// </summary>
	static GameObject SummaryPrefab() {
		GameObject g = Engine.Prefab("SummaryPopup");
		g.AddComponent<AudioSource>();
		// Its 0.5 s SummaryOut clip sends DestroyGO at its end.
		Clip(g, "SummaryOut", 0.5f, "DestroyGO");
		g.AddComponent<GameObjectDestroyer>();
		SummaryPopup summary = g.AddComponent<SummaryPopup>();
		summary.totalLabel = Text("TotalLabel", g, -150, -120);
		string[] rows = { "Distance", "MaxHeight", "MaxVelocity", "MaxStars" };
		TextMesh[] values = new TextMesh[4], scores = new TextMesh[4];
		GameObject[] medals = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			values[i] = Text(rows[i], g, -50, 120 - 50 * i);
			scores[i] = Text(rows[i] + "Score", g, 100, 120 - 50 * i);
			medals[i] = Obj(rows[i] + "Medal", g, 200, 120 - 50 * i);
			Sprite(medals[i]);
		}
		// These three lines map the arrays by index in rows order: 0 Distance, 1 MaxHeight, 2
		// MaxVelocity, 3 MaxStars.
		summary.distance = values[0]; summary.maxHeight = values[1]; summary.maxVelocity = values[2]; summary.maxStars = values[3];
		summary.distanceScore = scores[0]; summary.maxHeightScore = scores[1]; summary.maxVelocityScore = scores[2]; summary.maxStarsScore = scores[3];
		summary.distanceMedal = medals[0]; summary.maximunHeightMedal = medals[1]; summary.maximunSpeedMedal = medals[2]; summary.maximunEnemiesMedal = medals[3];
		summary.totalScore = Text("TotalScore", g, 100, -120);
		summary.finnMark = Obj("FinnMark", g, -250, 180);
		summary.continueButton = Button<CommonButton>("ContinueButton", g, 300, -250);
		summary.continueButtonLabel = Add<exSpriteFont>("Label", summary.continueButton.gameObject);
		summary.watchReplayButton = Button<CommonButton>("WatchReplayButton", g, -300, -250);
		return g;
	}

	static GameObject UpgradesPrefab() {
		GameObject g = Engine.Prefab("UpgradesPopup");
		UpgradesPopup upgrades = g.AddComponent<UpgradesPopup>();
		upgrades.upgradeButton = Engine.Prefab("UpgradeButton");
		// The upgrade button prefab has a 400 by 50 tap box, a sound source and a CommonButton.
		Tappable(upgrades.upgradeButton, 400, 50).AddComponent<AudioSource>();
		upgrades.upgradeButton.AddComponent<CommonButton>();
		Text("Text", upgrades.upgradeButton);
		upgrades.items = Obj("Items", g, 0, 220).transform;
		upgrades.message = Text("Message", g, 0, -280);
		upgrades.achievementsButton = Button<CommonButton>("AchievementsButton", g, -300, -250);
		// The play button uses Tappable's default 100 by 60 box and gets no AudioSource, unlike
		// Button<T>.
		Tappable(Obj("PlayButton", g, 300, -250)).AddComponent<ContinueButton>();
		return g;
	}

	static GameObject AchievementsPrefab() {
		GameObject g = Engine.Prefab("AchievementsPopup");
		g.AddComponent<AudioSource>();
		AchievementsPopup popup = g.AddComponent<AchievementsPopup>();
		popup.achievementData = Data("achievements.xml");
		// Sixteen icon names, each used with and without an _off suffix below.
		string[] icons = { "height", "vel", "distance", "ice", "birds", "comet", "rainicorn", "cloud", "blastronaut", "marceline", "bounce", "falling", "falling2", "falling3", "upgrades", "princess" };
		// Each icon adds two names, e.g. "achievements_height" and "achievements_height_off". The
		// range 1 to 4 adds "achievements_stars0001" through "achievements_stars0004" with their
		// _off forms. That makes 32 + 8 = 40 names, shared by the button and its stars child.
		exAtlas atlas = Atlas(icons.SelectMany(i => new[] { "achievements_" + i, "achievements_" + i + "_off" })
			.Concat(Enumerable.Range(1, 4).SelectMany(i => new[] { "achievements_stars000" + i, "achievements_stars000" + i + "_off" })).ToArray());
		popup.achievementButton = Engine.Prefab("AchievementButton");
		Tappable(popup.achievementButton, 100, 100).AddComponent<AudioSource>();
		Sprite(popup.achievementButton, atlas);
		popup.achievementButton.AddComponent<AchievementButton>();
		Sprite(Obj("stars", popup.achievementButton, 0, -40), atlas);
		popup.achievementLine = Engine.Prefab("AchievementLine");
		Sprite(popup.achievementLine);
		// The list's tap box and its soft clip are both 440 by 380, so the visible area matches
		// the area that takes drags.
		GameObject list = Tappable(Obj("AchievementsItems", g), 440, 380);
		GameObject items = Obj("Items", list);
		exSoftClip clip = list.AddComponent<exSoftClip>();
		clip.width = 440;
		clip.height = 380;
		AchievementsScroller scroller = list.AddComponent<AchievementsScroller>();
		scroller.container = items.transform;
		scroller.upButton = Button<CommonButton>("UpButton", g, 260, 150);
		scroller.downButton = Button<CommonButton>("DownButton", g, 260, -150);
		AchievementsDragger dragger = list.AddComponent<AchievementsDragger>();
		dragger.container = items.transform;
		// The scroller and the dragger both move the same Items transform; the dragger is told its
		// height is 1600.
		dragger.containerHeight = 1600;
		// The description text sits inside a Description object 400 units down.
		popup.achievementDescriptionTextField = Text("Text", Obj("Description", g, 0, -400));
		// The aligner pins the upgrades button to the bottom left of the screen.
		GameObject aligner = Obj("ScreenAlignerBL", Obj("HUB", g));
		aligner.AddComponent<ScreenAligner>().position = ScreenAligner.Position.BottomLeft;
		Button<UpgradesButton>("UpgradesButton", aligner, 100, 60);
		return g;
	}
}
