/*
 * Gives a one-off boost on each enable: counts it toward the four tiered achievements, adds the
 * upgrade's forceX and forceY to the velocity, calls Fly and disables itself so the next enable
 * fires again.
 */
using UnityEngine;
using exMultiCallback;

public class BlastronautForce : MonoBehaviour
{
    public DataContainer dataContainer;
    public AchievementsManager achievementsManager;
    int count = 0;

    void OnEnable()
    {
        count++;
        achievementsManager.checkAchivement("achievement_blastronaut", count);
        achievementsManager.checkAchivement("achievement_blastronaut2", count);
        achievementsManager.checkAchivement("achievement_blastronaut3", count);
        achievementsManager.checkAchivement("achievement_blastronaut4", count);
        
        Vector3 force = new Vector3(dataContainer.getUpgrade("BlastronautUpgrade")["forceX"], dataContainer.getUpgrade("BlastronautUpgrade")["forceY"], 0);

        var vx = rigidbody.velocity.x + force.x;
        // Clamping at zero means a boost during a fast fall stops the descent: vy -800 with forceY
        // 500 gives 0, not -300.
        var vy = Mathf.Max(rigidbody.velocity.y + force.y, 0);

        rigidbody.velocity = new Vector3(vx, vy, 0);
        SendMessage("Fly");
		SoundManager.Instance.playSound("blastronaut", audio);
        enabled = false;
    }
}
