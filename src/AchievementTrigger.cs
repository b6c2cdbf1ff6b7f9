/*
 * On start, unlocks the configured local achievement and reports the PRINCESS Game Center
 * achievement.
 */
using UnityEngine;

public class AchievementTrigger : MonoBehaviour {
	public AchievementsManager achievementsManager;
	public string achievementId;

	void Start () {
		achievementsManager.achieve(achievementId);
		GCAchievements.report(GCAchievements.PRINCESS);
	}
	
	void Update () {
	}
}
