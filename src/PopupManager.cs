/*
 * Inspector-set references and per-popup settings for the show methods; each popup prefab is
 * paired with the z offset added to its spawn position.
 */
using UnityEngine;

public partial class PopupManager : MonoBehaviour {
	public GameObject container;
	public GameObject player;
	public GameObject launcher;
	public GameObject moneyContainer;
	public AchievementsManager achievementsManager;
	public LanguageManager languageManager;
	public DataContainer dataContainer;
	public BeesCounter enemiesCounter;
	public TutorialsManager tutorialsManager;
	// upgradePopup
	public GameObject upgradePopup;
	public float upgradesPosition;
	// achievementsPopup
	public GameObject achievementsPopup;
	public float achievementsPosition;
	// summaryPopup
	public GameObject summaryPopup;
	public float summaryPosition;
	// launchCut
	public GameObject launchCut;
	public float launchCutPosition;
	// aux
	public GameObject hud;
	/// <summary>
	/// Starts false, so the first summary or upgrades popup plays MoneyIn.
	/// </summary>
	private bool isMoneyOnScreen = false;
}
