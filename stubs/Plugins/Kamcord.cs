// Stand-in for the Kamcord gameplay-recording plug-in: keeps the recording state and prints what it would do.
using UnityEngine;

public interface KamcordCustomUICallbackInterface {
}

public static class Kamcord {
  public static bool isRecording { get; private set; }
  public static bool hasVideo { get; private set; }

  /// <summary>
  /// Recording here only sets flags and logs, while Kamcord captures gameplay video.
  /// </summary>
  public static void StartRecording() {
    if (isRecording) return;
    isRecording = true;
    Engine.Log.WriteLine("Kamcord: start recording");
  }

  public static void StopRecording() {
    if (!isRecording) return;
    isRecording = false;
    hasVideo = true;
    Engine.Log.WriteLine("Kamcord: stop recording");
  }

  public static void ShowView() {
    Engine.Log.WriteLine(hasVideo ? "Kamcord: show the replay view of the last recording" : "Kamcord: show the replay view (nothing recorded)");
  }

  public static void ShowWatchView() {
    Engine.Log.WriteLine("Kamcord: show the watch view");
  }
}
