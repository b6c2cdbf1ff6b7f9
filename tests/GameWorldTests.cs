using System.Linq;
using UnityEngine;
using Xunit;

public class GameWorldTests {
	// a later turn with every tutorial seen, so nothing stops the game
	static readonly (string, int)[] Seen = new[] { "turnNum", "tutorial_punt", "tutorial_mission", "tutorial_kick", "tutorial_kick_ready",
		"tutorial_penguin", "tutorial_penguin_ready", "tutorial_birds", "tutorial_comet", "tutorial_ice", "tutorial_ice_ready", "tutorial_rainicorn",
		"tutorial_summary", "tutorial_upgrades" }.Select(k => (k, k == "turnNum" ? 2 : 1)).ToArray();

	static FinnScript Finn { get { return Play.Get<FinnScript>("Finn"); } }

	static void World(bool helpers = false, bool enemies = false, params (string, int)[] prefs) {
		Play.Start(Scenes.GameWorldScene, Seen.Concat(prefs).ToArray());
		Play.Get("HelpersSpawner").SetActive(helpers);
		Play.Get("EnemiesSpawner").SetActive(enemies);
	}

	static void Launch(float charge = 0.5f) {
		Play.Tap("PowerCharger");
		Engine.Wait(charge);
		Play.Tap("PowerCharger");
		Engine.Wait(0.1f);
	}

	[Fact]
	public void PowerChargeLaunchesThePlayerAndTheCameraFollows() {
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
		Assert.Single(Engine.SceneObjects, g => g.name == "SuperKickCut(Clone)");
		Assert.Contains(Social.reports, r => r.id == "maxpunt");
	}

	[Fact]
	public void FlightIsCappedBurnsWhenFallingFastAndReachesTheCosmos() {
		World();
		Launch();
		Finn.rigidbody.velocity = new Vector3(5000, 100, 0);
		Engine.Step();
		Assert.InRange(Finn.rigidbody.velocity.x, 1400, 1500);
		Finn.transform.position = new Vector3(5000, 3000, 0);
		Finn.rigidbody.velocity = new Vector3(1000, -2500, 0);
		Engine.Step();
		Assert.True(Finn.isOnFire());
		Assert.False(Finn.collideWithHelpers);
		Engine.Wait(3);
		Assert.True(Finn.hasCrashed() || Finn.isCrashing());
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
		Launch(0.9f);
		KickerFollow jake = Play.Get<KickerFollow>("Jake");
		while (Finn.transform.position.y < 250) Engine.Step();
		float vy = Finn.rigidbody.velocity.y;
		Play.Tap("KickIcon");
		Assert.True(Finn.rigidbody.velocity.y > vy + 500);
		Assert.True(jake.kickTimeRatio < 0.2f);
		vy = Finn.rigidbody.velocity.y;
		Assert.False(Engine.Tap("KickIcon") && Finn.rigidbody.velocity.y > vy);
		Engine.Wait(3);
		Assert.Equal(1, jake.kickTimeRatio);
	}

	[Fact]
	public void LandingOnJakeReboundsOnceThenTheBounceIconBouncesAgain() {
		World();
		Launch();
		KickerFollow jake = Play.Get<KickerFollow>("Jake");
		while (jake.reboundsAmount == 0) Engine.Step();
		Assert.True(Finn.isFlying() && Finn.rigidbody.velocity.y > 0);
		Assert.Equal(1, PlayerPrefs.GetInt("achievement_bounce"));
		while (Finn.rigidbody.velocity.y > 0 || Finn.transform.position.y > 250) Engine.Step();
		Play.Tap("BounceIcon");
		Assert.True(Finn.rigidbody.velocity.y > 0);
		Engine.Wait(30);
		Assert.True(Finn.hasCrashed());
	}
}
