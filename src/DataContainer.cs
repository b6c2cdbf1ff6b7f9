/*
 * Reads tuning variables and upgrade levels from an XML asset that is parsed once, on first use,
 * and keeps each upgrade's current level in PlayerPrefs under its name. getUpgrade, getMaxLevel
 * and getPrice index the same list of level nodes, so a stored level has to stay between 0 and
 * getMaxLevel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

public class DataContainer : MonoBehaviour {

  public TextAsset gameData;
  private XmlDocument xmlDoc;

  private XmlDocument data() {
    if (xmlDoc == null) {
      xmlDoc = new XmlDocument();
      xmlDoc.LoadXml(gameData.text);
    }
    return xmlDoc;
  }

  private static float parse(string value) {
    // The invariant culture reads "1.5" the same whatever the device locale.
    return float.Parse(value, CultureInfo.InvariantCulture);
  }

  private XmlNodeList levels(string name) {
    return data().SelectNodes("data/upgrade[@name='" + name + "']/level");
  }

  public float getVariable(string name) {
    return parse(data().SelectSingleNode("data/variable[@name='" + name + "']").Attributes.GetNamedItem("value").Value);
  }

  // values of the current level; the level is kept in PlayerPrefs under the upgrade's name
  public Dictionary<string, float> getUpgrade(string name) {
    Dictionary<string, float> values = new Dictionary<string, float>();
    // Every attribute of the level node becomes an entry, e.g. rebounds="2" gives rebounds 2; a
    // level past the list gives a null node and this line throws.
    foreach (XmlAttribute attribute in levels(name)[getLevel(name)].Attributes) {
      values[attribute.Name] = parse(attribute.Value);
    }
    return values;
  }

  public string[] getUpgradeNames() {
    List<string> names = new List<string>();
    foreach (XmlNode node in data().SelectNodes("data/upgrade")) {
      names.Add(node.Attributes.GetNamedItem("name").Value);
    }
    return names.ToArray();
  }

  public int getLevel(string name) {
    return PlayerPrefs.GetInt(name, 0);
  }

  public void setLevel(string name, int level) {
    PlayerPrefs.SetInt(name, level);
    PlayerPrefs.Save();
  }

  public int getMaxLevel(string name) {
    // Four level nodes give 3, and an unknown name gives -1.
    return levels(name).Count - 1;
  }

  // price of the next level, -1 at the top level
  public int getPrice(string name) {
    int level = getLevel(name);
    if (level >= getMaxLevel(name)) return -1;
    // E.g. at level 1 of 3 this reads the price on level node 2.
    return (int) parse(levels(name)[level + 1].Attributes.GetNamedItem("price").Value);
  }
}
