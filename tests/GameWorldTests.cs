/*
 * Plays the game-world scene through the test engine and checks flight, kicks, bounces, upgrades,
 * pausing, the crash summary, helpers, penguins and achievements from components, saved prefs,
 * logged social reports and played sounds. Most tests begin with World, which starts the scene
 * with the Seen tutorial prefs plus any extra prefs and sets both spawners, then Launch, which
 * taps the power charger twice a given number of seconds apart. Time moves on through Engine.Step
 * and Engine.Wait, so each assertion reads the state a set number of frames or seconds later.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameWorldTests {
	// a later turn with every tutorial seen, so nothing stops the game
	static readonly (string, int)[] Seen = new[] { "turnNum", "tutorial_punt", "tutorial_mission", "tutorial_kick", "tutorial_kick_ready",
		"tutorial_penguin", "tutorial_penguin_ready", "tutorial_birds", "tutorial_comet", "tutorial_ice", "tutorial_ice_ready", "tutorial_rainicorn",
		"tutorial_summary", "tutorial_upgrades" }.Select(k => (k, k == "turnNum" ? 2 : 1)).ToArray();

	static FinnScript Finn { get { return Play.Get<FinnScript>("Finn"); } }
	/// <summary>
	/// Flight angle in radians from Atan2(vy, vx): velocity (1000, 1000) gives about 0.785, so a
	/// smaller value means a flatter or descending path.
	/// </summary>
	static float Heading() { return Mathf.Atan2(Finn.rigidbody.velocity.y, Finn.rigidbody.velocity.x); }

	/// <summary>
	/// The spawners are switched after the scene starts, so helpers and enemies stay off unless a
	/// test asks for them; extra prefs are appended after Seen.
	/// </summary>
	static void World(bool helpers = false, bool enemies = false, params (string, int)[] prefs) {
		Play.Start(Scenes.GameWorldScene, Seen.Concat(prefs).ToArray());
		Play.Get("HelpersSpawner").SetActive(helpers);
		Play.Get("EnemiesSpawner").SetActive(enemies);
	}

	/// <summary>
	/// The charge is the wait in seconds between the two taps; the closing 0.1 s wait lets the
	/// launch show before the caller asserts.
	/// </summary>
	static void Launch(float charge = 0.5f) {
		Play.Tap("PowerCharger");
		Engine.Wait(charge);
		Play.Tap("PowerCharger");
		Engine.Wait(0.1f);
	}

	[Fact]
	public void PowerChargeLaunchesThePlayerAndTheCameraFollows() {
		// Without the Seen prefs this is a first turn, where the first tap leaves the charger Idle
		// and a tutorial popup is tapped away before launching.
		Play.Start(Scenes.GameWorldScene);
		Engine.Wait(1);
		Play.Tap("PowerCharger");
		Assert.Equal(PowerCharger.StateID.Idle, Play.Get<PowerCharger>("PowerCharger").currentState);
		Play.Tap("TutorialPopup(Clone)");
		Launch();
		Assert.True(Finn.isFlying());
		float speed = Finn.rigidbody.velocity.magnitude;
		Assert.InRange(speed, 600, 2400);
		Assert.True(Kamcord.isRecording);
		float cameraX = Camera.main.transform.position.x, finnX = Finn.transform.position.x;
		Engine.Wait(1);
		Assert.InRange(Camera.main.transform.position.x - cameraX, Finn.transform.position.x - finnX - 100, Finn.transform.position.x - finnX + 100);
	}

	[Fact]
	public void FullPowerIsASuperKick() {
		World();
		Play.Get<KickerLaunch>("Jake").launch(1);
		Engine.Step();
		// Assert.Single fails on zero or several clones, so one frame after a full-power launch
		// exactly one super-kick cut must exist.
		Assert.Single(Engine.SceneObjects, g => g.name == "SuperKickCut(Clone)");
		Assert.Contains(Social.reports, r => r.id == "maxpunt");
	}

	[Fact]
	public void FlightIsCappedBurnsWhenFallingFastAndReachesTheCosmos() {
		World();
		Launch();
		Finn.rigidbody.velocity = new Vector3(5000, 100, 0);
		Engine.Step();
		// A 5000 x speed is back to 1400–1500 after one frame, so the cap applies within that
		// frame.
		Assert.InRange(Finn.rigidbody.velocity.x, 1400, 1500);
		Finn.transform.position = new Vector3(5000, 3000, 0);
		Finn.rigidbody.velocity = new Vector3(1000, -2500, 0);
		Engine.Step();
		// Falling at 2500 from 3000 high sets Finn on fire and turns off helper collisions.
		Assert.True(Finn.isOnFire());
		Assert.False(Finn.collideWithHelpers);
		Engine.Wait(3);
		Assert.True(Finn.hasCrashed() || Finn.isCrashing());
		// World again restarts the scene; at 12500 high the height4 achievement is saved within
		// 0.2 s.
		World();
		Launch();
		Finn.transform.position = new Vector3(1000, 12500, 0);
		Engine.Wait(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("achievement_height4"));
	}

	[Fact]
	public void ReachingTheCastleWinsAndEndsWithTheOutro() {
		World();
		Launch();
		Finn.transform.position = new Vector3(1080000, 800, 0);
		Engine.Wait(0.2f);
		Assert.True(Finn.GetComponent<LevelWiner>().enabled);
		Assert.Contains(Engine.SceneObjects, g => g.name == "GameOut(Clone)");
		Engine.Wait(3);
		Assert.Equal("GameOutroComic", Application.loadedLevelName);
	}

	[Fact]
	public void KickPushesUpOnlyHighEnoughAndOncePerCooldown() {
		World();
		// A 0.9 charge climbs past y 250, the height from which the kick is taken.
		Launch(0.9f);
		KickerFollow jake = Play.Get<KickerFollow>("Jake");
		while (Finn.transform.position.y < 250) Engine.Step();
		float vy = Finn.rigidbody.velocity.y;
		Play.Tap("KickIcon");
		Assert.True(Finn.rigidbody.velocity.y > vy + 500);
		Assert.True(jake.kickTimeRatio < 0.2f);
		vy = Finn.rigidbody.velocity.y;
		// During the cooldown a second tap is either refused by Engine.Tap or adds no upward
		// speed.
		Assert.False(Engine.Tap("KickIcon") && Finn.rigidbody.velocity.y > vy);
		Engine.Wait(3);
		Assert.Equal(1, jake.kickTimeRatio);
	}

	[Fact]
	public void LandingOnJakeReboundsThenTheBounceIconBouncesWhileFallingAndReboundsAreLeft() {
		World(prefs: ("JakeBounceUpgrade", 2));
		Launch();
		KickerFollow jake = Play.Get<KickerFollow>("Jake");
		while (jake.reboundsAmount == 0) Engine.Step();
		Assert.True(Finn.isFlying() && Finn.rigidbody.velocity.y > 0);
		Assert.Equal(1, PlayerPrefs.GetInt("achievement_bounce"));
		float vy = Finn.rigidbody.velocity.y;
		Play.Tap("BounceIcon");
		// A tap while rising spends a rebound and pushes Finn's upward speed down.
		Assert.True(jake.reboundsAmount == 1 && Finn.rigidbody.velocity.y < vy);
		// Each pass waits until Finn falls below 250; the second bounce sends him up, while the
		// third finds the count at 2, the limit with JakeBounceUpgrade level 2, and leaves him
		// falling.
		for (int bounces = 2; bounces <= 3; bounces++) {
			while (Finn.rigidbody.velocity.y > 0 || Finn.transform.position.y > 250) Engine.Step();
			Play.Tap("BounceIcon");
			Assert.Equal(2, jake.reboundsAmount);
			Assert.Equal(bounces == 2, Finn.rigidbody.velocity.y > 0);
		}
		Engine.Wait(30);
		Assert.True(Finn.hasCrashed());
	}

	[Fact]
	public void UpgradesAreBoughtWithTheSavedMoneyOrRefused() {
		// 300 money buys one bounce level and leaves 50, so that level costs 250 and the next one
		// is refused.
		World(prefs: ("money", 300));
		Play.Get<PopupManager>("PopupManager").showUpgradesPopup();
		Engine.Step();
		Play.Tap("JakeBounceUpgrade");
		Assert.Equal(1, PlayerPrefs.GetInt("JakeBounceUpgrade"));
		Assert.Equal(50, PlayerPrefs.GetInt("money"));
		Play.Tap("JakeBounceUpgrade");
		Assert.Equal(1, PlayerPrefs.GetInt("JakeBounceUpgrade"));
		Assert.Equal("Not enough money!", Play.Get<TextMesh>("Message").text);
		PlayerPrefs.SetInt("IceUpgrade", 99);
		Play.Tap("IceUpgrade");
		Assert.Equal("This upgrade is at its top level.", Play.Get<TextMesh>("Message").text);
		Play.Tap("PlayButton");
		Engine.Wait(1);
		// From the Seen turnNum of 2, the saved turn is 4 once Play starts the next turn.
		Assert.Equal(4, PlayerPrefs.GetInt("turnNum"));
		Assert.Equal(1.2f, Play.Get<DataContainer>("DataContainer").getUpgrade("JakeBounceUpgrade")["bounces"], 3);
	}

	[Fact]
	public void PauseStopsTheGameResumeGoesOnAndResetRestarts() {
		World();
		Launch();
		Play.Tap("PauseButton");
		// Pausing sets timeScale to 0, so Finn's x must not move during a one-second wait.
		Assert.Equal(0, Time.timeScale);
		float x = Finn.transform.position.x;
		Engine.Wait(1);
		Assert.Equal(x, Finn.transform.position.x);
		Play.Tap("ResumeButton");
		Assert.Equal(1, Time.timeScale);
		Engine.Wait(1);
		Play.Tap("PauseButton");
		Engine.Wait(1);
		Play.Tap("ResetButton");
		Engine.Wait(0.5f);
		Assert.False(Finn.isFlying());
		Assert.Equal(4, PlayerPrefs.GetInt("turnNum"));
	}

	[Fact]
	public void CrashShowsTheSummaryWithRecordAndMoneyAndABeatenRecordOnlyOnce() {
		World();
		// A weak 0.2 charge makes Finn crash within 20 seconds; five more seconds bring the
		// summary.
		Launch(0.2f);
		Engine.Wait(20);
		Assert.True(Finn.hasCrashed());
		Engine.Wait(5);
		int distance = PlayerPrefs.GetInt("maxDistance");
		Assert.True(distance > 0);
		Assert.True(PlayerPrefs.GetInt("money") > 0);
		Assert.Contains(Social.reports, r => r.id == "SJFDistance");
		// The shown distance is Finn's x divided by 10 and rounded: x 12340 shows 1234.
		Assert.Equal(Mathf.Round(Finn.transform.position.x / 10).ToString(), Play.Get<TextMesh>("Distance").text);
		// friction stops him a short slide past the summary's figure
		Assert.Equal(0, Finn.rigidbody.velocity.x);
		Assert.InRange(int.Parse(Play.Get<TextMesh>("Distance").text), distance, distance * 1.2f);
		// A saved record 100 times the first run's cannot be beaten, so no medal appears and the
		// record stays.
		World(prefs: ("maxDistance", distance * 100));
		Launch(0.2f);
		Engine.Wait(25);
		Assert.DoesNotContain(Engine.SceneObjects, g => g.name == "DistanceMedal" && g.activeInHierarchy);
		Assert.Equal(distance * 100, PlayerPrefs.GetInt("maxDistance"));
	}

	[Fact]
	public void HelpersChangeTheFlightAndAreRecycled() {
		World(true);
		GameObject spawner = Play.Get("HelpersSpawner");
		Launch();
		Finn.transform.position = new Vector3(5000, 3000, 0);
		Finn.rigidbody.velocity = new Vector3(1000, 0, 0);
		Engine.Step();
		GameObject cloud = Engine.SceneObjects.First(g => g.name == "Cloud(Clone)");
		cloud.GetComponent<ActionContainer>().reset();
		cloud.transform.position = Finn.transform.position;
		Engine.Wait(0.1f);
		Assert.False(cloud.activeSelf);
		Assert.True(Finn.rigidbody.velocity.x > 1000);
		Assert.Equal(1, PlayerPrefs.GetInt("achievement_cloud"));
		GameObject rainicorn = Engine.SceneObjects.First(g => g.name == "Rainicorn(Clone)");
		rainicorn.GetComponent<ActionContainer>().reset();
		rainicorn.transform.position = Finn.transform.position;
		Engine.Wait(0.1f);
		Assert.True(Finn.GetComponent<RainicornRider>().enabled);
		// While riding the rainicorn, helper collisions and the helper spawner are both off; after
		// 3.5 s more the ride ends and both return.
		Assert.False(Finn.collideWithHelpers || spawner.activeSelf);
		// the meter drains below the climb; a tap every 8 frames counts once and does not lift it back
		Engine.Wait(0.5f);
		float heading = Heading();
		for (int taps = 0; taps < 6; taps++) { Engine.Fire(); Engine.Wait(5 * Engine.FrameTime); }
		Assert.True(Heading() < heading);
		Engine.Wait(3.5f);
		Assert.False(Finn.GetComponent<RainicornRider>().enabled);
		Assert.True(Finn.collideWithHelpers && spawner.activeSelf);
		Finn.transform.position = new Vector3(50000, 3000, 0);
		Finn.rigidbody.velocity = new Vector3(1000, 500, 0);
		Finn.GetComponent<BirdsRider>().enabled = true;
		Engine.Step();
		Assert.Equal(5, Engine.SceneObjects.Count(g => g.name == "Bird(Clone)" && g.activeInHierarchy));
		Engine.Wait(3.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("achievement_birds4"));
		// each tap counts once: six taps do not catch the comet, the seventh does
		Finn.GetComponent<CometRider>().enabled = true;
		AudioSource.played.Clear();
		for (int taps = 1; taps <= 7; taps++) { Assert.DoesNotContain("cometRide", AudioSource.played); Engine.Fire(); }
		Assert.Contains("cometRide", AudioSource.played);
		Engine.Wait(3.5f);
		GameObject decoration = Engine.SceneObjects.First(g => g.name == "CloudDecoration(Clone)");
		decoration.SetActive(true);
		decoration.transform.position = Finn.transform.position + new Vector3(0, 0, 50);
		AudioSource.played.Clear();
		Engine.Wait(0.5f);
		Assert.Contains(Engine.SceneObjects, g => g.name == "CloudPuff(Clone)" && g.activeInHierarchy);
		Assert.Contains("cloud", AudioSource.played);
	}

	[Fact]
	public void PenguinsAppearInHighFlightAndATapCountsThem() {
		World(enemies: true);
		Launch();
		Finn.transform.position = new Vector3(5000, 6000, 0);
		Finn.rigidbody.velocity = new Vector3(1000, 1500, 0);
		// Steps at most 300 frames waiting for an active penguin, so a missing spawn cannot loop
		// forever.
		for (int i = 0; i < 300 && !Engine.SceneObjects.Any(g => g.name == "Penguin(Clone)" && g.activeInHierarchy); i++) Engine.Step();
		Play.Tap("Penguin(Clone)");
		Assert.Equal(1, Play.Get<BeesCounter>("BeesCounter").count);
		Assert.Contains(AudioSource.played, id => id.StartsWith("penguinKill"));
	}

	[Fact]
	public void AchievementsUnlockOnceWithAToastAndAreListedAfterARestart() {
		World();
		AchievementsManager manager = Play.Get<AchievementsManager>("AchievementsManager");
		int score = manager.achievementScore;
		manager.achieve("achievement_bounce");
		// Achieving the same key twice adds its 20 points only once.
		manager.achieve("achievement_bounce");
		Assert.Equal(score + 20, manager.achievementScore);
		Engine.Step();
		Assert.Single(Engine.SceneObjects, g => g.name == "AchievementPopup(Clone)");
		Engine.Wait(6);
		Assert.DoesNotContain(Engine.SceneObjects, g => g.name == "AchievementPopup(Clone)");
		// Reloading the scene shows the unlock was saved in prefs; the achievements popup then
		// lists 49 buttons.
		Application.LoadLevel(Scenes.GameWorldScene);
		Engine.Wait(0.1f);
		Assert.True(PlayerPrefs.HasKey("achievement_bounce"));
		Play.Get<PopupManager>("PopupManager").showAchievementsPopup();
		Engine.Step();
		Assert.Equal(49, Engine.SceneObjects.Count(g => g.name == "AchievementButton(Clone)"));
	}
}
