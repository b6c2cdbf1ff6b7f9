/*
 * Runs a timed ride where tapping keeps the hero climbing toward an upgradable angle and not
 * tapping lets it ease into a shallow dive. Rider calls OnEnable on activation, applyForce every
 * physics step and rideEnd once when the ride stops. OnEnable runs the base setup first, then
 * reads the angle and resets the tap meter. Each finished ride raises a counter that four
 * achievement checks share.
 */
using UnityEngine;

public class RainicornRider : Rider {
    public DataContainer dataContainer;
	public GameObject particle;
	public int qty;
	public int radius;
    public float velocityRatio;
    public TutorialsManager tutorialsManager;
    public AchievementsManager achievementsManager;
    private int count;
    private float clickCounter;

    private float _angle;

    protected override void OnEnable() {
        base.OnEnable();
        _angle = dataContainer.getUpgrade("RainicornUpgrade")["angle"];
        // The meter starts exactly at the 0.66 climb threshold, so the ride opens climbing.
        clickCounter = 0.66f;
        
        tutorialsManager.showTutorial("tutorial_rainicorn");

        SoundManager.Instance.playSound("rainicorn", gameObject.audio);

        GCAchievements.report(GCAchievements.RAINICORN);
	}

	protected override void applyForce() {
        float speed = rigidbody.velocity.magnitude;
        float angle = Mathf.Atan2(rigidbody.velocity.y, rigidbody.velocity.x);

        if (pressed) {
            pressed = false;
            // A tap adds 7 × deltaTime, about 0.14 at a 0.02 s step. Without taps the meter drains
            // 0.5 per second, so one idle step takes 0.66 down to 0.65, below the threshold.
            clickCounter += Time.deltaTime * 7.0f;
        } else {
            clickCounter -= Time.deltaTime * 0.5f;
        }

        clickCounter = Mathf.Clamp(clickCounter, 0, 1);
        bool highShot = (clickCounter >= 0.66f);
        float targetAngle = highShot ? _angle : -0.4f;
        // The angle moves a fraction of the way to the target each step: 1.5 × deltaTime when
        // climbing and 0.5 × deltaTime when diving. Speed grows by 50 per second either way.
        angle += (targetAngle - angle) * ((highShot?1.5f:0.5f) * Time.deltaTime);
        speed += 50f * Time.deltaTime;

        float vx = Mathf.Cos(angle) * speed;
        float vy = Mathf.Sin(angle) * speed;
        rigidbody.velocity = new Vector3(vx, vy, 0);
	}

    protected override void rideEnd() {
        base.rideEnd();
        // The same running count goes to all four checks, so each achievement can test its own
        // target.
        count++;
        achievementsManager.checkAchivement("achievement_rainicorn", count, true);
        achievementsManager.checkAchivement("achievement_rainicorn2", count, true);
        achievementsManager.checkAchivement("achievement_rainicorn3", count, true);
        achievementsManager.checkAchivement("achievement_rainicorn4", count, true);
    }
}
