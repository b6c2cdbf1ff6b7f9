/*
 * Each enable applies one boost: it counts the activation for four tiered achievements, adds the
 * upgrade's forceX and forceY to the velocity, calls Fly, plays a sound and switches itself off so
 * it can fire again.
 */
using UnityEngine;
using exMultiCallback;

public class CloudForce : MonoBehaviour
{
    public DataContainer dataContainer;
    public AchievementsManager achievementsManager;
    int count = 0;

    void OnEnable()
    {
        count++;
        achievementsManager.checkAchivement("achievement_cloud", count);
        achievementsManager.checkAchivement("achievement_cloud2", count);
        achievementsManager.checkAchivement("achievement_cloud3", count);
        achievementsManager.checkAchivement("achievement_cloud4", count);
        
        Vector3 force = new Vector3(dataContainer.getUpgrade("CloudUpgrade")["forceX"], dataContainer.getUpgrade("CloudUpgrade")["forceY"], 0);

        var vx = rigidbody.velocity.x + force.x;
        // The floor at zero turns any downward speed the boost can't cancel into level flight.
        var vy = Mathf.Max(rigidbody.velocity.y + force.y, 0);

        rigidbody.velocity = new Vector3(vx, vy, 0);
        SendMessage("Fly");
		SoundManager.Instance.playSound("cloud", audio);
        enabled = false;
    }
}
