/*
 * A Rider steered by clicking. A meter starts at the 0.66 threshold; Fire1 presses add
 * 7*deltaTime, other steps drain 0.5*deltaTime, and the meter stays between 0 and 1. At or above
 * 0.66 the heading eases toward the upgrade angle, below it toward the negative angle, and speed
 * grows by 1000 per second.
 */
using UnityEngine;
using exMultiCallback;

public class LordMonochromicornRider : Rider {
    
    public DataContainer dataContainer;
    public GameObject particle;
    public int qty;
    public int radius;
    public float velocityRatio;
    public TutorialsManager tutorialsManager;
    public AchievementsManager achievementsManager;

    int count = 0;
    private float clickCounter;
    
    protected override void OnEnable() {
        base.OnEnable();
        _angle = dataContainer.getUpgrade("LordMonochromicornUpgrade")["angle"];
        // Starting exactly on the threshold means the ride opens steering toward _angle, and a
        // single step without a press drops it below.
        clickCounter = 0.66f;
        SoundManager.Instance.playSound("lordmonochromicorn", audio);
		GCAchievements.report(GCAchievements.MONOCHROMICORN);
    }

    private float _angle;

    protected override void applyForce() {
        float magnitude = rigidbody.velocity.magnitude;
        float angle = Mathf.Atan2(rigidbody.velocity.y, rigidbody.velocity.x);

        if(pressed) {
            pressed = false;
            clickCounter += Time.deltaTime * 7;
        } else {
            clickCounter -= Time.deltaTime * 0.5f;
        }
        
        clickCounter = Mathf.Clamp(clickCounter, 0, 1);

        bool caught = clickCounter >= 0.66f;
        
        // With _angle 0.5, heading 0 and dt 0.02, a caught step adds 0.5*0.03=0.015 and an
        // uncaught step subtracts 0.5*0.01=0.005.
        angle += ((caught ? _angle : -_angle) - angle) * ((caught ? 1.5f : 0.5f) * Time.deltaTime);
        
        magnitude += 1000 * Time.deltaTime;
        
        var vx = Mathf.Cos(angle) * magnitude;
        var vy = Mathf.Sin(angle) * magnitude;
        
        rigidbody.velocity = new Vector3(vx, vy, 0);
        
    }

    protected override void rideEnd() {
        base.rideEnd();
        
        count++;
    }
}
