/*
 * Builds an achievements grid from an XML asset and shows a sliding description panel. Start
 * parses the asset, then createAchievements creates one button per achievement node, with
 * localized tip text whose placeholders are filled in. It adds a separator line after each node
 * marked as ending a row. Every button's click signal goes to onButtonClick, which sets the
 * description text and lets Update ease the panel toward y -256.
 */
using System;
using System.Xml;
using UnityEngine;

public class AchievementsPopup : MonoBehaviour {

  public GameObject achievementButton;
  public GameObject achievementLine;
  public AchievementsManager achievementsManager;
  public LanguageManager languageManager;
  public TextAsset achievementData;
  public TextMesh achievementDescriptionTextField;
  private XmlDocument xmlDoc;
  private Transform container;
  private Transform descriptionContainer;
  private bool tooltipFilled;

  void Start () {
    xmlDoc = new XmlDocument();
    xmlDoc.LoadXml(achievementData.text);
    createAchievements();
    descriptionContainer = achievementDescriptionTextField.transform.parent;
    SoundManager.Instance.playSound("achievementsScreen", audio);
    languageManager.changeFont(achievementDescriptionTextField);
  }

  private void createAchievements() {
    container = transform.FindChild("AchievementsItems").transform.FindChild("Items");
    float xx = -159f;
    float yy = 142.5f;
    int x = 0;
    int y = 0;
    foreach (XmlNode node in xmlDoc.SelectNodes("achievements/achievement")) {
      string id = node.Attributes.GetNamedItem("id").Value;
      string icon = node.Attributes.GetNamedItem("icon").Value;
      // The star sprite name follows the column, so the first item in a row uses suffix 1, the
      // second uses 2, and so on.
      string stars = "achievements_stars000"+(x+1);
      string tip = languageManager.getText(id);
      string trigger = node.Attributes.GetNamedItem("trigger").Value;
      // Every placeholder variant becomes the trigger count. Convert.ToInt32 below throws if
      // trigger is not numeric, and "s$" becomes "s" only when the trigger exceeds 1.
      tip = tip.Replace("n$", trigger);
      tip = tip.Replace("$n", trigger);
      tip = tip.Replace("c$", trigger);
      tip = tip.Replace("$c", trigger);
      tip = tip.Replace("s$", (Convert.ToInt32(trigger)>1)?"s":string.Empty);
      // use disabled icons if not completed yet
      if (!PlayerPrefs.HasKey(id)) {
        icon += "_off";
        stars += "_off";
      }
      GameObject newItem = (GameObject) GameObject.Instantiate(achievementButton);
      newItem.transform.parent = container;
      // Columns sit 106 apart starting at x -159, and rows sit 126.66 apart starting at y 142.5.
      // For example, column 2 of row 1 is placed at (53, 15.84).
      newItem.transform.localPosition = new Vector3(xx+x*106, yy-y*126.66f, -.5f);
      newItem.GetComponent<AchievementButton>().tip = tip;
      newItem.GetComponent<AchievementButton>().clickSignal += new AchievementButton.ClickDelegator(onButtonClick);
      exSprite mainSprite = newItem.GetComponent<exSprite>();
      int mainSpriteIndex = mainSprite.atlas.GetIndexByName(icon);
      mainSprite.SetSprite(mainSprite.atlas, mainSpriteIndex, false);
      // remove stars for unique achievements
      GameObject starsItem = newItem.transform.Find("stars").gameObject;
      if (node.Attributes.GetNamedItem("unique") != null && node.Attributes.GetNamedItem("unique").Value == "true")
      {
        starsItem.SetActive(false);
      }
      else
      {
        exSprite starsSprite = starsItem.GetComponent<exSprite>();
        int starsSpriteIndex = starsSprite.atlas.GetIndexByName(stars);
        starsSprite.SetSprite(starsSprite.atlas, starsSpriteIndex, false);
      }
      x++;
      // create new line
      if (node.Attributes.GetNamedItem("eol") !=null && node.Attributes.GetNamedItem("eol").Value == "true") {
        GameObject line = (GameObject) GameObject.Instantiate(achievementLine);
        line.transform.parent = container;
        // The separator sits 63 units, half a row, below the row that just ended.
        line.transform.localPosition = new Vector3(-5, yy-y*126.66f-63, -.5f);
        x=0;
        y++;
      }
    }
    // update items count
    transform.FindChild("AchievementsItems").GetComponent<AchievementsScroller>().lines = y-3;
    transform.FindChild("AchievementsItems").GetComponent<AchievementsScroller>().lineHeight = 126.66f;
    transform.FindChild("AchievementsItems").GetComponent<exSoftClip>().UpdateClipList();
  }

  void Update () {
    if (tooltipFilled) {
      // Each frame covers deltaTime*5 of the remaining gap to -256, an exponential ease; at 60 fps
      // that is about 8% of the gap per frame.
      float yy = descriptionContainer.localPosition.y + (-256 - descriptionContainer.localPosition.y) * Time.deltaTime * 5;
      descriptionContainer.localPosition = new Vector3(descriptionContainer.localPosition.x, yy, descriptionContainer.localPosition.z);
    }
  }

  private void onButtonClick(string tip) {
    achievementDescriptionTextField.text = tip;
    tooltipFilled = true;
  }

}
