/*
 * Awards one-time achievements defined in an XML asset, where each achievement node may carry
 * trigger, reward and icon attributes. The check methods compare a value with the trigger and call
 * achieve. Achieve stores the id in PlayerPrefs, adds the reward to achievementScore and shows a
 * popup that a coroutine completes after completeDelay seconds. An id already stored returns at
 * once, so each reward is given only once across sessions.
 */
using System;
using System.Collections;
using System.Xml;
using UnityEngine;

public class AchievementsManager : MonoBehaviour {

  public TextAsset achievementData;
  public LanguageManager languageManager;
  public GameObject achievementPopup;
  public Transform container;
  public float completeDelay = 1.5f;
  public int achievementScore;
  private XmlDocument xmlDoc;

  private XmlNode getNode(string id) {
    if (xmlDoc == null) {
      xmlDoc = new XmlDocument();
      xmlDoc.LoadXml(achievementData.text);
    }
    return xmlDoc.SelectSingleNode("achievements/achievement[@id='" + id + "']");
  }

  /// <summary>
  /// value is the fallback for a missing node or attribute, e.g. an achievement with no reward
  /// attribute gives "0".
  /// </summary>
  private string getAttribute(XmlNode node, string name, string value) {
    XmlNode attribute = node == null ? null : node.Attributes.GetNamedItem(name);
    return attribute == null ? value : attribute.Value;
  }

  private int getTrigger(string id) {
    // An unknown id gives trigger 0, so any value of 0 or more reaches it; a non-numeric trigger
    // makes Convert throw.
    return Convert.ToInt32(getAttribute(getNode(id), "trigger", "0"));
  }

  public void achieve(string id) {
    if (PlayerPrefs.HasKey(id)) return;
    PlayerPrefs.SetInt(id, 1);
    PlayerPrefs.Save();
    XmlNode node = getNode(id);
    string reward = getAttribute(node, "reward", "0");
    achievementScore += Convert.ToInt32(reward);
    if (achievementPopup == null) return;
    string trigger = getAttribute(node, "trigger", "0");
    string text = languageManager.getText(id);
    // Each placeholder becomes the trigger, e.g. "Kick n$ times" with trigger 10 gives "Kick 10
    // times".
    text = text.Replace("n$", trigger).Replace("$n", trigger).Replace("c$", trigger).Replace("$c", trigger);
    // Trigger 1 drops s$, and any larger trigger turns it into "s".
    text = text.Replace("s$", (Convert.ToInt32(trigger) > 1) ? "s" : string.Empty);
    GameObject toast = (GameObject) Instantiate(achievementPopup);
    if (container != null) {
      toast.transform.parent = container;
      toast.transform.localPosition = Vector3.zero;
    }
    AchievementPopup popup = toast.GetComponent<AchievementPopup>();
    popup.languageManager = languageManager;
    popup.showAchievement(getAttribute(node, "icon", id), text, reward);
    if (toast.animation != null && toast.animation["AchievementInOut"] != null) {
      toast.animation.Play("AchievementInOut");
    }
    StartCoroutine(completeLater(popup));
  }

  private IEnumerator completeLater(AchievementPopup popup) {
    yield return new WaitForSeconds(completeDelay);
    // The popup may be destroyed during the wait, and a destroyed object tests false.
    if (popup) popup.complete();
  }

  public bool checkAchivement(string id, int value, bool save = true) {
    bool reached = value >= getTrigger(id);
    if (reached && save) achieve(id);
    return reached;
  }

  public bool checkAchivementByEquality(string id, int value, bool save) {
    bool reached = value == getTrigger(id);
    if (reached && save) achieve(id);
    return reached;
  }
}
