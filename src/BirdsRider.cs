/*
 * A Rider variant in which a flock of pooled birds pulls the player. Enabling it takes qty birds
 * from the spawner, and each bird carries an even share of the BirdsUpgrade force. Each bird
 * passed to addBird is hidden and its force is added to birdForce, which applyForce then pushes on
 * the player. When the ride timer runs out the birds are stopped. At rideEnd the hidden birds are
 * released near the player, the bird-count achievements are checked and a feather burst plays.
 */
using UnityEngine;

public class BirdsRider : Rider {
	public DataContainer dataContainer;
	public FeathersSpawner feathersSpawner;
	public BirdsSpawner birdsSpawner;
	public GameObject explosion;
	public int qty = 5;
	private GameObject[] _birds;
	private Vector3 birdForce;
	private int currentQty;
	public AchievementsManager achievementsManager;
	public TutorialsManager tutorialsManager;

	void Awake() {
		// qty is read only here, so the loops below rely on it staying unchanged after Awake.
		_birds = new GameObject[qty];
	}

	protected override void OnEnable() {
		base.OnEnable();

		// The total pulling force comes from the forceX and forceY values of the BirdsUpgrade.
		force = new Vector3(dataContainer.getUpgrade("BirdsUpgrade")["forceX"], dataContainer.getUpgrade("BirdsUpgrade")["forceY"], 0);
		tutorialsManager.showTutorial("tutorial_birds");
		GameObject explo = feathersSpawner.getAvailableParticle(explosion);
		explo.transform.position = transform.position + new Vector3(0, 0, -1);

		currentQty = 0;

        // A falling player has its downward speed cancelled so the ride starts level; upward speed
        // is kept.
        if(rigidbody.velocity.y < 0) {
			rigidbody.velocity =  new Vector3(rigidbody.velocity.x , 0, 0);
        }
        for (int i=0; i < qty; i++)
        {
        	// Each bird gets a target offset 150 units long at a random angle. For example, 90
        	// degrees gives (0, 150, 0).
        	Vector3 dir =  new Vector3(150, 0, 0);
        	dir = Quaternion.Euler(0, 0, Random.value * 360) * dir;

            // This needs a free bird in the spawner pool, because getAvailableBird returns null
            // once all of its birds are active.
            _birds[i] = birdsSpawner.getAvailableBird();
            GameObject currentBird = _birds[i];
            currentBird.transform.position = transform.position;
            currentBird.rigidbody.velocity = gameObject.rigidbody.velocity;
            currentBird.GetComponent<FlyingBird>().positionTarget = dir;
            // Splitting by qty means that collecting every bird restores the full force. With a
            // force of (500, 300) and 5 birds, each bird carries (100, 60).
            currentBird.GetComponent<FlyingBird>().force = force / qty; // IMPORTANT
            _birds[i].GetComponent<FlyingBird>().reset();
        }
        // birdForce starts at zero, so applyForce pushes nothing until birds come through addBird.
        birdForce = new Vector3();

		SoundManager.Instance.playSound("birds", audio);
		
		GCAchievements.report(GCAchievements.BIRDS);
	}

	protected override void FixedUpdate() {
		base.FixedUpdate();
		// Once the base class timer drops below zero, the birds are told to stop on every physics
		// step.
		if (currentTime < 0) {
			stopBirds();
		}
	}

	protected void stopBirds() {
		for (int i=0; i < qty; i++) {
			if (_birds[i].activeInHierarchy) {
				_birds[i].GetComponent<FlyingBird>().stop();
			}
		}
	}

	/// <summary>
	/// Hides the matching pooled bird and adds its share of the force. It then switches the
	/// animation to match the count, so the third bird gives Finn3Birds.
	/// </summary>
	public void addBird(GameObject losedBird) {
		for (int i=0; i < qty; i++) {
			if (_birds[i] == losedBird) {
				_birds[i].SetActive(false);
			}
		}
		birdForce +=  losedBird.GetComponent<FlyingBird>().force;
		
		currentQty++;
		BroadcastMessage("Change", "Finn" + currentQty + "Birds");
    }

	protected override void rideEnd () {
		BroadcastMessage("Change", "FinnFly6");
		for (int i=0; i < qty; i++) {
			GameObject currentBird = _birds[i];
			if (!currentBird.activeInHierarchy) {
				// Each hidden bird reappears 40 units above the player and up to 80 units to
				// either side, moving at the player's speed.
				currentBird.transform.position = transform.position + transform.up*40 + transform.right*80 - transform.right*Random.value * 2*80 + new Vector3(0, 0, -1);
				currentBird.rigidbody.velocity = gameObject.rigidbody.velocity;
				currentBird.SetActive(true);
			}
		}
		stopBirds();
		// If no bird was collected, the achievements and the second feather burst are skipped.
		if (currentQty == 0) return;
		
		// Each of the four birds achievements is checked against the final collected count.
		achievementsManager.checkAchivementByEquality("achievement_birds", currentQty, true);
		achievementsManager.checkAchivementByEquality("achievement_birds2", currentQty, true);
		achievementsManager.checkAchivementByEquality("achievement_birds3", currentQty, true);
		achievementsManager.checkAchivementByEquality("achievement_birds4", currentQty, true);

		GameObject explo = feathersSpawner.getAvailableParticle(explosion);
		explo.transform.position = transform.position + new Vector3(0, 0, -1);
	}

	/// <summary>
	/// Replaces the base force with the force accumulated from the birds.
	/// </summary>
	protected override void applyForce() {
		rigidbody.AddForce(birdForce);
	}
}
