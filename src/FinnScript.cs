/*
 * Drives the player through a run. Start sets the speed cap from purchased upgrades and reads the
 * finish distance. While flying, Update caps and drags horizontal speed, turns the body along its
 * heading, switches into and out of outer space and the on-fire state, and reports achievements
 * until the distance goal hands control to LevelWiner. Helpers call Fly, bounce, Explode and Crash
 * to change state through the shared flags. A floor hit then ends the run according to the current
 * state and fires crashSignal.
 */
using UnityEngine;
using System.Collections;
using exMultiCallback;

public class FinnScript : MonoBehaviour {
    
    /// <summary>
    /// Fired when a landing ends the run and by LevelWiner after a win; it is invoked directly, so
    /// a listener must be attached before the player can land.
    /// </summary>
    public delegate void CrashDelegator();
    public CrashDelegator crashSignal;
    
    public DataContainer dataContainer;
    public AchievementsManager achievementsManager;
    public TutorialsManager tutorialsManager;

    public GameObject kicker;
    public GameObject helm;
    public GameObject explosion;
    public GameObject iceExplosion;
    /// <summary>
    /// Overwritten in Start from the upgrade count.
    /// </summary>
    public float maxSpeed;
    /// <summary>
    /// Falling with vertical speed below this value while helpers can still be hit sets the player
    /// on fire.
    /// </summary>
    public float onFireVelocity;
    /// <summary>
    /// Height above which the player is in outer space.
    /// </summary>
    public float cosmos;
    /// <summary>
    /// Cleared while burning or after the win, and restored by Explode; canCollideWithHelpers also
    /// checks the cloud zone.
    /// </summary>
    public bool collideWithHelpers = true;

    private bool flying;
    private bool crashing;
    private bool isInTheOuterSpace;
    private bool onFire;
    private bool hasAnHelm;

    private Vector3 currentVelocity;

    /// <summary>
    /// Number of the current FinnFly animation, kept so Fly always picks a different one.
    /// </summary>
    private int flyNum;
    private bool hasCollidedWithJake;

    /// <summary>
    /// Highest horizontal speed and height reached, stored as ints.
    /// </summary>
    public int maxVelocity;
    public int maxHeight;

    public bool crashed;

	// Use this for initialization
    public void Start(){
        // Linear in the upgrades bought: 0 gives 1500, 45 gives 5000 and 9 gives
        // 1500+3500*0.2=2200; the 45f keeps the division from truncating.
        maxSpeed = 1500 + 3500 * (PlayerPrefs.GetInt("upgradesBought") / 45f);
        _finishLine = dataContainer.getVariable("ice_king_castle");
    }
	
	// Update is called once per frame
	void Update () {
        // Keys Z, X and C push the body up, right and down, M sets money to 1000000 and W moves
        // him to x 1070000.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            rigidbody.AddForce(new Vector3(0, 5000, 0));
        }
        
        if (Input.GetKeyDown(KeyCode.X))
        {
            rigidbody.AddForce(new Vector3(5000, 0, 0));
        }
        
        
        if (Input.GetKeyDown(KeyCode.C))
        {
            rigidbody.AddForce(new Vector3(0, -50000, 0));
        }

		if (Input.GetKeyDown(KeyCode.M))
		{
			PlayerPrefs.SetInt("money", 1000000);
		}

        if (Input.GetKeyDown(KeyCode.W))
        {
            transform.position = new Vector3(1070000f, transform.position.y, transform.position.z);
        }

        if (isCrashing())
        {
            // The crash spin turns the body clockwise at 150 degrees per second, even though the
            // script is no longer flying.
            transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z - (150 * Time.deltaTime));
        }

        if (!flying) { return; }
        // Speed is capped at maxSpeed and then loses 1% per second: 2000 at dt 0.02 loses
        // 2000*0.02*0.01=0.4.
        float s = Mathf.Min(rigidbody.velocity.x, maxSpeed);
        rigidbody.velocity = new Vector3(s - s * Time.deltaTime * 0.01f, rigidbody.velocity.y, rigidbody.velocity.z);

        // The heading is in degrees; riding birds keeps the body level, and below speed 10 the
        // last rotation is kept because the angle of a near-zero vector is unstable.
        float gRotation = Mathf.Atan2(rigidbody.velocity.y, rigidbody.velocity.x) * 180 / Mathf.PI;
        
        if(GetComponent<BirdsRider>().enabled){
            gRotation = 0;
        }
        
        if(rigidbody.velocity.magnitude > 10){
            transform.eulerAngles = new Vector3(0, 0, gRotation);
        }
        
        // bounce() reflects this snapshot, the velocity of the last flying frame, not the velocity
        // at the moment of the bounce.
        currentVelocity = rigidbody.velocity;
        
        // Entering space needs the player above cosmos, helpers enabled, not already in space, and
        // neither burning nor frozen; it grants the helm and the top height achievement.
        if(transform.position.y > cosmos && collideWithHelpers && !isInTheOuterSpace && !isOnFire() && !isFrozen()) {
            BroadcastMessage("Change", "FinnCosmonaut");
            isInTheOuterSpace = true;
            hasAnHelm = true;
            achievementsManager.achieve("achievement_height4");
        }
        
        if(transform.position.y < cosmos && isInTheOuterSpace) { 
            if(!isOnFire() && !isFrozen()){
                // Fly runs before the flag is cleared because it drops the helm only while
                // isInTheOuterSpace is true.
                Fly();
            }
            isInTheOuterSpace = false;
        }
        
        if(!isOnFire()) {
            // Catching fire turns off helper collisions until Explode restores them, and drops any
            // worn helm.
            if(rigidbody.velocity.y < onFireVelocity && collideWithHelpers && !isFrozen()) {
                onFire = true;
                collideWithHelpers = false;
                BroadcastMessage("Change", "FinnOnFire");
				SoundManager.Instance.playSound("burned", audio);
                dropHelm();
                achievementsManager.achieve("achievement_falling");
            }
        }
        
        // Progress is measured in tenths of world units: a height of 1234 reports 123.
        achievementsManager.checkAchivement("achievement_height", (int) (transform.position.y / 10));
        achievementsManager.checkAchivement("achievement_height2", (int) (transform.position.y / 10));
        achievementsManager.checkAchivement("achievement_height3", (int) (transform.position.y / 10));
        
        achievementsManager.checkAchivement("achievement_vel", (int) (rigidbody.velocity.x / 10));
        achievementsManager.checkAchivement("achievement_vel2", (int) (rigidbody.velocity.x / 10));
        achievementsManager.checkAchivement("achievement_vel3", (int) (rigidbody.velocity.x / 10));
        achievementsManager.checkAchivement("achievement_vel4", (int) (rigidbody.velocity.x / 10));
        
        achievementsManager.checkAchivement("achievement_distance", (int) (transform.position.x / 10));
        achievementsManager.checkAchivement("achievement_distance2", (int) (transform.position.x / 10));
        achievementsManager.checkAchivement("achievement_distance3", (int) (transform.position.x / 10));
        achievementsManager.checkAchivement("achievement_distance4", (int) (transform.position.x / 10));

        if(achievementsManager.checkAchivement("achievement_princess", (int) (transform.position.x / 10), false)) {
            // flying is cleared after Explode because its call to Fly sets it back to true;
            // LevelWiner then fires crashSignal a second later.
            Explode();
            flying = false;
            collideWithHelpers = false;
            this.enabled = false;
            GetComponent<LevelWiner>().enabled = true;
        }
        
        GCAchievements.report(GCAchievements.DISTANCE, transform.position.x / 10 );
        GCAchievements.report(GCAchievements.HEIGHT, transform.position.y / 10);
        GCAchievements.report(GCAchievements.SPEED, rigidbody.velocity.x / 10);
        if(rigidbody.velocity.x > maxVelocity) {
            maxVelocity = (int) rigidbody.velocity.x;
        }
        
        if(transform.position.y > maxHeight) {
            maxHeight = (int) transform.position.y;
        }
        
	}
    
    /// <summary>
    /// Horizontal speed as a fraction of maxSpeed; it is negative when moving left.
    /// </summary>
    public float getSpeedRatio() {
        return rigidbody.velocity.x / maxSpeed;
    }
    
    private void dropHelm() {
        if(hasAnHelm){
            Instantiate(helm, transform.position, transform.rotation);
            hasAnHelm = false;
        }
        
    }
    
    /// <summary>
    /// Uses the full speed, so a large vertical speed can push the ratio above 1.
    /// </summary>
    public float getVelocityRatio() {
        return Mathf.Abs(rigidbody.velocity.magnitude / maxSpeed);
    }

    float _finishLine;
    public float getDistanceRatio() {
        // Progress toward the finish, capped at 1: x 500000 with a finish at 1000000 gives 0.5.
        return Mathf.Min(1, transform.position.x / _finishLine);
    }
    
    public void Launch() {
        flying = true;
        crashing = false;
        // The body starts tilted 45 degrees; the delayLaunch coroutine, started by name, shows the
        // fly animation and kick tutorial 0.025 s later.
        transform.eulerAngles = new Vector3(0, 0, 45);
        StartCoroutine("delayLaunch");
    }

    IEnumerator delayLaunch() {
        yield return new WaitForSeconds(0.025f);

        // Launch always shows FinnFly3, and storing it makes the next Fly pick another animation.
        flyNum = 3;
        string flyAnim = "FinnFly" + flyNum;
        BroadcastMessage("Change", flyAnim);
        tutorialsManager.showTutorial("tutorial_kick");
    }
    
    public void kick() {
        OnMouseDown();
    }
    
    protected void OnMouseDown() {
        // Clicking the player asks the kicker to kick only when a boost is allowed.
        if(canBeBoosted()){
            kicker.GetComponent<KickerFollow>().kick();
        }
    }

    public bool canBeBoosted() {
        // The required height rises from 200 to 600 after the kicker's first rebound; a boost also
        // needs flight, helper contact or fire, and the tutorial_kick_ready key.
        float heightToBoost = (kicker.GetComponent<KickerFollow>().reboundsAmount == 0)? 200 : 600;
        return enabled && transform.position.y > heightToBoost && flying && (collideWithHelpers || onFire) && PlayerPrefs.HasKey("tutorial_kick_ready");
    }
    
    public void Fly() {
        if(isInTheOuterSpace){
            dropHelm();
        }
        
        flying = true;
        crashing = false;
         
        int newFly = 0;
        
        do {
            // Ceil of Random.value*6 gives a whole number up to 6; the loop rerolls while it
            // matches the current flyNum, so each Fly changes the animation.
            newFly = (int) Mathf.Ceil(Random.value * 6);
        } while(flyNum == newFly);
        
        flyNum = newFly;
        
        string flyAnim = "FinnFly" + flyNum;
        
        BroadcastMessage("Change", flyAnim);
    }
    
    /// <summary>
    /// Ends burning: restores helper collisions, spawns the explosion 1 unit toward the camera and
    /// resumes normal flight.
    /// </summary>
    public void Explode() {
        achievementsManager.achieve("achievement_falling2");
        
        onFire = false;
        collideWithHelpers = true;
        
        Instantiate(explosion, transform.position + new Vector3(0,0,-1), Quaternion.identity);
        Fly();
    }

    public void crashWithKicker() {
        // Set before Crash so both the crash and the later stop use the Jake animations.
        hasCollidedWithJake = true;
        Crash();
    }
    
    public void Crash() {
        
        SoundManager.Instance.playSound("crash", audio);
        
        string crashAnim = (hasCollidedWithJake ? "FinnJakeCrash" : "FinnCrash") + Mathf.Ceil(Random.value * 1);
        BroadcastMessage("Change", crashAnim);
        transform.eulerAngles = new Vector3(0, 0, 0);
        // The body is leveled and popped up at 200 while keeping its horizontal speed; moving from
        // flying to crashing makes the next floor hit stop him.
        rigidbody.velocity = new Vector3(rigidbody.velocity.x, 200, 0);
        
        flying = false;
        crashing = true;
    }

    public bool isCrashing(){
        return crashing;
    }

    public bool hasCrashed(){
        return crashed;
    }

    public bool isFlying(){
        return flying;
    }

    public bool isOnFire(){
        return onFire;
    }

    public bool isFrozen() {
        // Requires an IceRider on the same object; being frozen means that rider is enabled.
        return GetComponent<IceRider>().enabled;
    }
    
    public bool canCollideWithHelpers() {
        // CloudLimit triggers turn off helper collisions inside the cloud zone without touching
        // collideWithHelpers.
        return collideWithHelpers && !_insideClouds;
    }
    
    public void OnCollisionEnter(Collision collision) {
        // Once disabled, after the run ends or the player wins, floor hits are ignored.
        if(!enabled) {
            return;
        }
        
        // Floor hits are checked in priority order: frozen buries him, burning leaves a crater,
        // flying turns into a crash bounce and crashing stops him; every branch except flying
        // disables the script, sets crashed and fires crashSignal.
        if(collision.gameObject.tag == "Floor") {

            if(isFrozen()) {
                // IceRider is disabled first so isFrozen reports false from here on.
                GetComponent<IceRider>().enabled = false;
                transform.eulerAngles = new Vector3(0, 0, 0);
                rigidbody.velocity = new Vector3(0, 0, 0);
                enabled = false;
                BroadcastMessage("Change", "FinnBurried");
                achievementsManager.achieve("achievement_falling3");
                
                Instantiate(iceExplosion, transform.position + new Vector3(0,0,-1), Quaternion.identity);
                
                flying = false;
                crashed = true;
                SoundManager.Instance.playSound("frozenCrash", audio);
                crashSignal();

            } else if(isOnFire()) {

                transform.eulerAngles = new Vector3(0, 0, 0);
                rigidbody.velocity = new Vector3(0, 0, 0);
                enabled = false;
                BroadcastMessage("Change", "FinnCrater");
                flying = false;
                crashed = true;
                SoundManager.Instance.playSound("burnedCrash", audio);
                crashSignal();

            } else if(flying) {
                
                // A flying landing does not end the run; the bounce from Crash brings the next
                // floor hit into the crashing branch.
                Crash();
                
            } else if(crashing){
                
                transform.eulerAngles = new Vector3(0, 0, 0);
                // He keeps his horizontal speed with a small hop of 50 as he stops.
                rigidbody.velocity = new Vector3(rigidbody.velocity.x, 50, 0);
                enabled = false;
                BroadcastMessage("Change", hasCollidedWithJake ? "FinnJakeStop" : "FinnStop");
                SoundManager.Instance.playSound("crash2", audio);
                crashed = true;
                crashSignal();
            }
        }
    }

    public void OnCollisionStay(Collision collision) {
        if(collision.gameObject.tag == "Floor") {
            if(isOnFire() || isFrozen()) {
                // A burning or frozen body is held still while it touches the floor.
                rigidbody.velocity = new Vector3(0, 0, 0);
            }
        }
    }

    private bool _insideClouds = false;

    public void OnTriggerEnter(Collider collider) {
        if(collider.gameObject.tag == "CloudLimit") {
            _insideClouds = true;
        }
    }

    public void OnTriggerExit(Collider collider) {
        if(collider.gameObject.tag == "CloudLimit") {
            _insideClouds = false;
        }
    }

    public void bounce(Transform bouncer) {
        if(transform.position.y < bouncer.position.y) {
            // Lifts the player to the bouncer's height when he is below it, so the bounce starts
            // from its surface.
            transform.position = new Vector3(transform.position.x, bouncer.position.y, transform.position.z);
        }

        //upgrade variable
        float mogulMultiplier = dataContainer.getUpgrade("JakeBounceUpgrade")["bounces"];

		// Flips the vertical part of the snapshot and scales both axes by the upgrade's bounces
		// value: (1000, -400) with 1.2 gives (1200, 480).
		rigidbody.velocity = new Vector3(currentVelocity.x * mogulMultiplier, -currentVelocity.y * mogulMultiplier, currentVelocity.z);
		achievementsManager.achieve("achievement_bounce");
		SoundManager.Instance.playSound("bounce", audio);
        Fly();
    }

	public bool canBounce() {
		// Used by BounceChecker to show the bounce indicator.
		return !isOnFire() && !isFrozen() && flying && !crashing && enabled;
	}

    void OnDestroy() {
        // Drops listeners so nothing is called on them after destruction.
        crashSignal = null;
    }

}
