/*
 * Serves localized strings from an XML asset loaded on first use. It reads the system language's
 * node, or English when that language is absent, and sets a TextMesh to the font that the language
 * node names.
 */
using UnityEngine;
using System.Xml;

public class LanguageManager : MonoBehaviour {

  public TextAsset textsData;
  public Font[] fonts;
  private XmlNode language;
  private XmlNode english;

  private void load() {
    XmlDocument xmlDoc = new XmlDocument();
    xmlDoc.LoadXml(textsData.text);
    english = xmlDoc.SelectSingleNode("texts/language[@id='English']");
    language = xmlDoc.SelectSingleNode("texts/language[@id='" + Application.systemLanguage + "']");
    if (language == null) language = english;
  }

  public string getText(string id) {
    if (english == null) load();
    XmlNode node = language.SelectSingleNode("text[@id='" + id + "']");
    if (node == null) node = english.SelectSingleNode("text[@id='" + id + "']");
    // A text missing in both languages comes back as its id.
    return node != null ? node.InnerText : id;
  }

  public void changeFont(TextMesh textMesh) {
    if (english == null) load();
    XmlNode fontName = language.Attributes.GetNamedItem("font");
    if (fontName == null || fonts == null) return;
    foreach (Font font in fonts) {
      // The last matching font wins, and no match leaves the font as it is.
      if (font != null && font.name == fontName.Value) textMesh.font = font;
    }
  }
}
