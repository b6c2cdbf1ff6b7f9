/*
 * A freeze ride built on Rider. On enable it shows the ice tutorial, starts the grip at 0 of 4 and
 * freezes the sprite on the first frame. Clicks on the object raise the grip, play a random break
 * sound and set up the particle emitter, and FixedUpdate shows the grip as a sprite frame while
 * slowing any upward motion. A full grip zeroes the base class's currentTime, and rideEnd counts
 * the escape toward four tiered achievements.
 */
using UnityEngine;
using exMultiCallback;

public class IceRider : Rider {
    
    public GameObject particle;
    public int qty;
    public int radius;
    public float velocityRatio;
    public AchievementsManager achievementsManager;
    public TutorialsManager tutorialsManager;
    
    private exSpriteAnimation esa;
    private int framesNum;
    private float grip;
    private float currentGrip;
    private int count = 0;
    protected override void OnEnable() {
        base.OnEnable();
        
        tutorialsManager.showTutorial("tutorial_ice");
        
        grip = 4;
        currentGrip = 0;
        esa = GetComponentInChildren<exSpriteAnimation>();
		framesNum = esa.GetCurrentAnimation().frameTimes.Count;
		esa.SetFrame(anim, (int)Mathf.Floor(framesNum * (currentGrip / grip)));
        esa.Stop();
        
        SoundManager.Instance.playSound("penguinHit", audio);
    }

    protected override void FixedUpdate(){
        base.FixedUpdate();
        // Unlike the comet, the grip never drains here; it only rises through clicks.
        esa.SetFrame(anim, Mathf.Min((int)Mathf.Floor(framesNum * (currentGrip / grip)), framesNum - 1));
        currentGrip = Mathf.Clamp(currentGrip, 0, grip);
        
        var vx = gameObject.rigidbody.velocity.x;
        // Upward speed loses its own amount times deltaTime each step, so 300 at dt 0.02 drops by
        // 6; downward speed is left unchanged.
        var vy = gameObject.rigidbody.velocity.y > 0 ? gameObject.rigidbody.velocity.y - gameObject.rigidbody.velocity.y * Time.deltaTime : gameObject.rigidbody.velocity.y;

        gameObject.rigidbody.velocity = new Vector3(vx, vy, gameObject.rigidbody.velocity.z);
        
        // Exact equality works because the clamp above snaps any overshoot to grip.
        if(currentGrip == grip) {
            currentTime = 0;
        }
        
    }
    
    void OnMouseDown() {
        if(!enabled || !PlayerPrefs.HasKey("tutorial_ice_ready")){ return; }
        
        // The suffix is 0, 1 or 2.
        SoundManager.Instance.playSound("breakIce" + Random.Range(0, 3), audio);
        
        // deltaTime here is the frame time, so the gain per click depends on frame rate: at 60 fps
        // it is about 0.33, about 12 clicks to reach 4.
        currentGrip += 20 * Time.deltaTime;
        emitParticle();
    }
    
    void emitParticle() {
        // Each click rewrites the emitter's particle, count, radius and velocity settings from
        // this rider's fields.
        GetComponent<MyParticleEmitter>().particle = particle;
        GetComponent<MyParticleEmitter>().qty = qty;
        GetComponent<MyParticleEmitter>().radius = radius;
        GetComponent<MyParticleEmitter>().velocityRatio = velocityRatio;
    }

    protected override void rideEnd() {
        base.rideEnd();
        // The count belongs to this component instance and goes up on every ride end.
        count++;
        achievementsManager.checkAchivement("achievement_ice", count);
        achievementsManager.checkAchivement("achievement_ice2", count);
        achievementsManager.checkAchivement("achievement_ice3", count);
        achievementsManager.checkAchivement("achievement_ice4", count);
    }
    
    
}
