/*
 * Each time it is enabled it counts toward four tiered achievements, adds the upgrade's forceX and
 * forceY to the velocity, calls Fly, plays a sound and disables itself so it can be triggered
 * again.
 */
using UnityEngine;
using exMultiCallback;

public class MarcelineForce : MonoBehaviour
{
    public DataContainer dataContainer;
    public AchievementsManager achievementsManager;
    int count = 0;

    void OnEnable()
    {
        count++;
        achievementsManager.checkAchivement("achievement_marceline", count);
        achievementsManager.checkAchivement("achievement_marceline2", count);
        achievementsManager.checkAchivement("achievement_marceline3", count);
        achievementsManager.checkAchivement("achievement_marceline4", count);

        Vector3 force = new Vector3(dataContainer.getUpgrade("MarcelineUpgrade")["forceX"], dataContainer.getUpgrade("MarcelineUpgrade")["forceY"], 0);

        var vx = rigidbody.velocity.x + force.x;
        // Vertical speed cannot go below zero, so the boost always ends any fall it cannot fully
        // reverse.
        var vy = Mathf.Max(rigidbody.velocity.y + force.y, 0);

        rigidbody.velocity = new Vector3(vx, vy, 0);
        SendMessage("Fly");
		SoundManager.Instance.playSound("marceline", audio);
        enabled = false;
    }
}
