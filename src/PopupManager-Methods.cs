/*
 * Shows the game's popups and cut-ins on demand. Start hooks the summary popup to the player's
 * crash signal and the kick cut-in to the launcher's kick signal; the other show methods are
 * public entry points. Each method instantiates a prefab at the container's position, hands it the
 * managers it needs, parents it under the container, then moves it along z by that popup's own
 * offset. The shared isMoneyOnScreen flag makes the money counter animate in or out only when its
 * visibility changes.
 */
using UnityEngine;

public partial class PopupManager : MonoBehaviour {
	private void Start() {
		player.GetComponent<FinnScript>().crashSignal += new FinnScript.CrashDelegator(showSummaryPopup);
		launcher.GetComponent<KickerLaunch>().kickSignal += new KickerLaunch.KickDelegator(showSuperKickCut);
	}
		
	public void showAchievementsPopup() {
		// The achievements popup hides the money counter; the flag stops MoneyOut from replaying
		// when the counter is already gone.
		if (isMoneyOnScreen) {
			moneyContainer.animation.Play("MoneyOut");
		}
		isMoneyOnScreen = false;
		GameObject popup = (GameObject) Instantiate(achievementsPopup, container.transform.position, Quaternion.identity);
		popup.GetComponent<AchievementsPopup>().achievementsManager = achievementsManager;
		popup.GetComponent<AchievementsPopup>().languageManager = languageManager;
		popup.transform.parent = container.transform;
		popup.transform.position += new Vector3(0, 0, achievementsPosition);
		// The button is reached through the child names HUB, ScreenAlignerBL and UpgradesButton;
		// renaming any of them in the prefab makes a lookup return null and this line throw.
		popup.transform.FindChild("HUB").transform.FindChild("ScreenAlignerBL").transform.FindChild("UpgradesButton").GetComponent<UpgradesButton>().popupManager = this;
	}
	
	public void showSummaryPopup() {
		// Resets time to normal speed because the popup's count waits on scaled time and would
		// stall if the crash left the game paused.
		Time.timeScale = 1.0f;
		hud.animation.Play();
		if (!isMoneyOnScreen) {
			moneyContainer.animation.Play("MoneyIn");
		}
		isMoneyOnScreen = true;
		languageManager.changeFont(moneyContainer.transform.Find("Value").GetComponent<TextMesh>());
		GameObject popup = (GameObject) Instantiate(summaryPopup, container.transform.position, Quaternion.identity);
		popup.GetComponent<SummaryPopup>().languageManager = languageManager;
		popup.GetComponent<SummaryPopup>().dataContainer = dataContainer;
		popup.GetComponent<SummaryPopup>().popupManager = this;
		popup.GetComponent<SummaryPopup>().playerScript = player.GetComponent<FinnScript>();
		// The popup counts up on the same money TextMesh that the HUD shows.
		popup.GetComponent<SummaryPopup>().currentMoney = moneyContainer.GetComponentInChildren<TextMesh>();
		popup.GetComponent<SummaryPopup>().enemiesCounter = enemiesCounter;
		popup.GetComponent<SummaryPopup>().achievementsManager = achievementsManager;
		popup.GetComponent<SummaryPopup>().tutorialsManager = tutorialsManager;
		popup.transform.parent = container.transform;
		popup.transform.position += new Vector3(0, 0, summaryPosition);
	}
	
	public void showUpgradesPopup() {
		if (!isMoneyOnScreen) {
			moneyContainer.animation.Play("MoneyIn");
		}
		isMoneyOnScreen = true;
		GameObject popup = (GameObject) Instantiate(upgradePopup, container.transform.position, Quaternion.identity);
		popup.GetComponent<UpgradesPopup>().dataContainer = dataContainer;
		popup.GetComponent<UpgradesPopup>().achievementsManager = achievementsManager;
		popup.GetComponent<UpgradesPopup>().languageManager = languageManager;
		popup.GetComponent<UpgradesPopup>().currentMoney = moneyContainer.GetComponentInChildren<TextMesh>();
		popup.GetComponent<UpgradesPopup>().tutorialsManager = tutorialsManager;
		popup.GetComponent<UpgradesPopup>().popupManager = this;
		popup.transform.parent = container.transform;
		popup.transform.position += new Vector3(0, 0, upgradesPosition);
	}
	
	public void showSuperKickCut() {
		GameObject superKickCut = (GameObject) Instantiate(launchCut, container.transform.position, Quaternion.identity);
		superKickCut.transform.parent = container.transform;
		superKickCut.transform.position += new Vector3(0, 0, launchCutPosition);
		SoundManager.Instance.playFreeSound("puntAni", superKickCut.transform.position);
	}
}
