/*
 * Defines the game's Game Center achievements and reports one as fully complete. A report is sent
 * only when its threshold is met, Game Center is available and the local user is authenticated.
 * Sending a report clears the achievement's id, so later calls for it return early and each one is
 * sent at most once while these statics live.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public static class GCAchievements {
    /// <summary>
    /// Thresholds are compared with the value passed to report. Achievements built without one
    /// accept any value, including 0.
    /// </summary>
    public static GCAchievement DISTANCE = new GCAchievement("distance", 250000);
    public static GCAchievement KICKS = new GCAchievement("kicks", 10);
    public static GCAchievement PENGUINS = new GCAchievement("penguins", 999);
    public static GCAchievement HEIGHT = new GCAchievement("height", 5000);
    public static GCAchievement SPEED = new GCAchievement("speed", 500);
    public static GCAchievement BIRDS = new GCAchievement("birds");
    public static GCAchievement RAINICORN = new GCAchievement("rainicorn");
    public static GCAchievement COMET = new GCAchievement("comet");
    public static GCAchievement MONOCHROMICORN = new GCAchievement("monochromicorn");
    public static GCAchievement PRINCESS = new GCAchievement("princess");
    public static GCAchievement UPGRADES = new GCAchievement("upgrades");
    public static GCAchievement MAX_PUNT = new GCAchievement("maxpunt");

    public static void report(GCAchievement obj) {
        // Passing 0 means this overload sends only achievements whose minimum is 0.
        report(obj, 0);
    }

    public static void report(GCAchievement obj, float num) {
        string id = obj.id;
        // An empty id marks an achievement that has already been reported.
        if (id == string.Empty) {
            return;
        }

        // For example, report(SPEED, 450) returns here, because 450 < 500.
        if (num < obj.minValue) {
            return;
        }
        if (!AvailableFeature.hasGameCenter()) {
            return;
        }

        // If the user is not authenticated, nothing is sent and the id is kept, so a later call
        // can send it.
        if (Social.localUser.authenticated) {
            IAchievement achievement = Social.CreateAchievement();
            achievement.id = id;
            achievement.percentCompleted = 100;
            // Always reports 100 percent; the callback only logs the outcome.
            Social.ReportProgress(id, 100.0f, (bool success) => {
                if (success) {
                    Debug.Log("Successfully reported achievement progress " + id + ".");
                } else {
                    Debug.Log("Failed to report achievement " + id + ".");
                }
            });
            // The id is cleared as soon as the request is made, whatever the callback later
            // reports.
            obj.id = string.Empty;
        }
    }
}
