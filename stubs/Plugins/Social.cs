// Stand-in for Unity's Social API and Game Center: authentication succeeds, reports are recorded and printed.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms {
  public interface ILocalUser {
    bool authenticated { get; }
    void Authenticate(Action<bool> callback);
  }

  public interface IAchievement {
    string id { get; set; }
    double percentCompleted { get; set; }
  }

  public class LocalUser : ILocalUser {
    public bool authenticated { get; set; }

    /// <summary>
    /// Always succeeds and calls back true at once in this stub, unlike Unity, where sign-in may
    /// fail.
    /// </summary>
    public void Authenticate(Action<bool> callback) {
      authenticated = true;
      Engine.Log.WriteLine("Social: local user authenticated");
      if (callback != null) callback(true);
    }
  }

  public class Achievement : IAchievement {
    public string id { get; set; }
    public double percentCompleted { get; set; }
  }

  public class SocialReport {
    public string kind;
    public string id;
    public double value;

    public override string ToString() { return kind + " " + id + " " + value; }
  }
}

namespace UnityEngine.SocialPlatforms.GameCenter {
  public class GameCenterPlatform {
    public static bool showCompletionBanner;

    public static void ShowDefaultAchievementCompletionBanner(bool value) {
      showCompletionBanner = value;
      Engine.Log.WriteLine("GameCenter: completion banner " + (value ? "on" : "off"));
    }

    public static void ResetAllAchievements(Action<bool> callback) {
      Social.reports.RemoveAll(r => r.kind == "progress");
      Engine.Log.WriteLine("GameCenter: reset all achievements");
      if (callback != null) callback(true);
    }
  }
}

namespace UnityEngine {
  using UnityEngine.SocialPlatforms;

  public static class Social {
    public static List<SocialReport> reports = new List<SocialReport>();
    private static LocalUser user = new LocalUser();

    public static ILocalUser localUser { get { return user; } }

    public static IAchievement CreateAchievement() {
      return new Achievement();
    }

    /// <summary>
    /// Reports here only go to this list and the log, always with true, where Unity sends them to
    /// the platform.
    /// </summary>
    private static void Record(string kind, string id, double value, Action<bool> callback) {
      SocialReport report = new SocialReport { kind = kind, id = id, value = value };
      reports.Add(report);
      Engine.Log.WriteLine("Social: report " + report);
      if (callback != null) callback(true);
    }

    public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
      Record("progress", achievementID, progress, callback);
    }

    public static void ReportScore(long score, string board, Action<bool> callback) {
      Record("score", board, score, callback);
    }

    public static void ShowAchievementsUI() {
      Engine.Log.WriteLine("Social: show achievements UI");
    }

    public static void ShowLeaderboardUI() {
      Engine.Log.WriteLine("Social: show leaderboard UI");
    }
  }
}
