/*
 * A catchable comet ride built on Rider. On enable it reads the upgrade angle, starts the grip at
 * 2 of 4, freezes the sprite on the matching frame and spawns a comet moving with the player.
 * Until caught, Fire1 presses raise the grip and idle steps drain it; a full grip marks the ride
 * caught, switches the animation and sets currentTime to extraTime. applyForce steers the heading
 * toward the upgrade angle when caught or into a dive otherwise, and rideEnd either plays the
 * release animation or counts the achievement.
 */
using UnityEngine;
using exMultiCallback;

public class CometRider : Rider {
    
    public DataContainer dataContainer;

	public GameObject comet;
    public string animRide;
    public float extraTime;

    private exSpriteAnimation esa;
    private int framesNum;
    private float grip;
    private float currentGrip;
    private bool caught;
    public AchievementsManager achievementsManager;
    public TutorialsManager tutorialsManager;
    int count = 0;
    
    protected override void OnEnable() {
        base.OnEnable();
        
        _angle = dataContainer.getUpgrade("CometUpgrade")["angle"];
        
        tutorialsManager.showTutorial("tutorial_comet");
        caught = false;
        grip = 4;
        currentGrip = 2;
        esa = GetComponentInChildren<exSpriteAnimation>();
		framesNum = esa.GetCurrentAnimation().frameTimes.Count;
		// The frame is proportional to grip: with 2 of 4 and eight frames, floor(8*0.5)=4 is
		// shown, and Stop keeps it from advancing on its own.
		esa.SetFrame(anim, (int)Mathf.Floor(framesNum * (currentGrip / grip)));
        esa.Stop();
        
        // Spawned 0.1 behind on z and given the player's velocity so it starts level with him.
        GameObject cometRef = (GameObject) Instantiate(comet, transform.position + new Vector3(0, 0, 0.1f), Quaternion.identity);
        cometRef.rigidbody.velocity = gameObject.rigidbody.velocity;
        cometRef.GetComponent<Comet>().player = gameObject;
		SoundManager.Instance.playSound("comet", audio);
		GCAchievements.report(GCAchievements.COMET);
    }
    
    protected override void FixedUpdate(){
        // While paused, both the grip logic and the base update are skipped.
        if(Time.timeScale == 0){ return; }
        if(!caught) {
            esa.SetFrame(anim, (int)Mathf.Floor(framesNum * (currentGrip / grip)));
            
            if(pressed) {
                pressed = false;
                // A press adds 20*deltaTime, 0.4 at a 0.02 step, so about five quick presses lift
                // the grip from 2 to 4, while each idle step takes away 0.02.
                currentGrip += 20 * Time.deltaTime;
            } else {
                currentGrip -= Time.deltaTime;
            }
            
            currentGrip = Mathf.Clamp(currentGrip, 0, grip);
            
            // Exact equality works because the clamp above snaps any overshoot to grip.
            if(currentGrip == grip){
                caught = true;
                BroadcastMessage("Change", animRide);
                currentTime = extraTime;
				SoundManager.Instance.playSound("cometRide", audio);
            }
            
        }
        
        
        
        base.FixedUpdate();
        
    }
    
    private float _angle;

    protected override void applyForce() {
        float magnitude = rigidbody.velocity.magnitude;
        float angle = Mathf.Atan2(rigidbody.velocity.y, rigidbody.velocity.x);
        
        // Each step moves the heading a fraction of the way to its target, at rate 1.5 per second
        // toward _angle when caught and 0.5 toward -0.4 radians otherwise: heading 0, target 0.6
        // and dt 0.02 give 0.6*0.03=0.018.
        angle += ((caught ? _angle : -0.4f) - angle) * ((caught ? 1.5f : 0.5f) * Time.deltaTime);
        
        // Speed grows by 50 per second whether or not the comet is caught.
        magnitude += 50 * Time.deltaTime;
        
        var vx = Mathf.Cos(angle) * magnitude;
        var vy = Mathf.Sin(angle) * magnitude;
        
        rigidbody.velocity = new Vector3(vx, vy, 0);
        
    }
    
    /// <summary>
    /// Only a caught ride counts toward the comet achievements; an uncaught one just switches to
    /// the release animation.
    /// </summary>
    protected override void rideEnd() {
        if(!caught){
            BroadcastMessage("Change", "FinnCometRelease");
        } else {
            count++;
            achievementsManager.checkAchivement("achievement_comet", count);
            achievementsManager.checkAchivement("achievement_comet2", count);
            achievementsManager.checkAchivement("achievement_comet3", count);
            achievementsManager.checkAchivement("achievement_comet4", count);
        }
    }
}
