/*
 * Shows each tutorial popup at most once per player. showTutorial looks up the tutorial's XML
 * entry by id and builds a popup from its delay, stop, icon and optional position attributes. It
 * fills the localized text and title, then records the id in PlayerPrefs so later calls skip it.
 * Any popup that is still current is exited first.
 */
using UnityEngine;
using System.Xml;

public class TutorialsManager : MonoBehaviour {
	public LanguageManager languageManager;
	public TextAsset tutorialsData;

	public GameObject tutorialPopup;
	public GameObject bottomRightContainer;
	public GameObject topContainer;
	public PlayerAI player;

	private XmlDocument xmlDoc;
	private TutorialPopup _currentTutorialPopup = null;
	
	/// <summary>
	/// The tutorial XML is parsed once here, so showTutorial relies on Awake having run.
	/// </summary>
	private void Awake() {
		xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(tutorialsData.text);
	}

	public void showTutorial(string id) {
		// The PlayerPrefs key is the tutorial id itself; its presence, not its value, marks the
		// tutorial as seen.
		if (!PlayerPrefs.HasKey(id)) {
			if (_currentTutorialPopup) {
				_currentTutorialPopup.exit();
			}

			// Takes the first tutorial element whose id attribute equals id.
			XmlNode childNode = xmlDoc.SelectNodes("tutorials/tutorial[@id='"+id+"']").Item(0);
			GameObject tutorial = (GameObject) Object.Instantiate(tutorialPopup);

			_currentTutorialPopup = tutorial.GetComponent<TutorialPopup>();
			_currentTutorialPopup.delayTime = float.Parse(childNode.Attributes.GetNamedItem("delay").Value);
			// Only the exact string "true" stops gameplay; "True" or any other value does not.
			_currentTutorialPopup.stopsGameplay = childNode.Attributes.GetNamedItem("stop").Value == "true";
			_currentTutorialPopup.tutorialKey = id;
			_currentTutorialPopup.setIcon(childNode.Attributes.GetNamedItem("icon").Value);
			_currentTutorialPopup.audioSource = player.audio;

			// With a position attribute the popup goes under the top container and is placed
			// there; without one it goes under the bottom-right container.
			if (childNode.Attributes.GetNamedItem("position") != null) {
				tutorial.transform.parent = topContainer.transform;
				_currentTutorialPopup.setPosition(childNode.Attributes.GetNamedItem("position").Value);
			} else {
				tutorial.transform.parent = bottomRightContainer.transform;
			}

			TextMesh textMesh = tutorial.transform.FindChild("Text").GetComponent<TextMesh>();
			// The tutorial id also serves as the localization key for the body text.
			textMesh.text = languageManager.getText(id);
			languageManager.changeFont(textMesh);

			TextMesh titleTextMesh = tutorial.transform.FindChild("Title").GetComponent<TextMesh>();
			titleTextMesh.text = languageManager.getText("tutorial_title");
			languageManager.changeFont(titleTextMesh);

			// The tutorial is marked as seen when it is shown, not when it is dismissed.
			PlayerPrefs.SetString(id, "true");
		}
	}
}
