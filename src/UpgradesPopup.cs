/*
 * Runs the upgrades shop: Start adds one button per upgrade from DataContainer, stacked downward,
 * each showing its level, top level and next price. A click buys the next level when the money in
 * PlayerPrefs covers the price. It then saves money, level and purchase count, refreshes that
 * button and checks four upgrade achievements against the count. The achievements button swaps
 * this popup for the achievements popup.
 */
using UnityEngine;

public class UpgradesPopup : MonoBehaviour {
	public DataContainer dataContainer;
	public AchievementsManager achievementsManager;
	public LanguageManager languageManager;
	public TextMesh currentMoney;
	public TutorialsManager tutorialsManager;
	public PopupManager popupManager;
	// one button per upgrade, named after it, with a TextMesh child
	public GameObject upgradeButton;
	public Transform items;
	public TextMesh message;
	public CommonButton achievementsButton;
	public float itemsHeight = 60;

	private void Start() {
		tutorialsManager.showTutorial("tutorial_upgrades");
		currentMoney.text = PlayerPrefs.GetInt("money").ToString();
		languageManager.changeFont(message);
		message.text = string.Empty;
		string[] names = dataContainer.getUpgradeNames();
		for (int i = 0; i < names.Length; i++) {
			GameObject item = (GameObject) Instantiate(upgradeButton);
			// The button's name is the upgrade key that showUpgrade and onUpgradeClick read back.
			item.name = names[i];
			item.transform.parent = items;
			// E.g. the third button, i = 2, sits at y = -120 with itemsHeight 60.
			item.transform.localPosition = new Vector3(0, -i * itemsHeight, 0);
			item.GetComponent<CommonButton>().clickSignal += new CommonButton.ClickDelegator(onUpgradeClick);
			showUpgrade(item);
		}
		achievementsButton.clickSignal += new CommonButton.ClickDelegator(onAchievementsClick);
	}

	private void showUpgrade(GameObject item) {
		int price = dataContainer.getPrice(item.name);
		TextMesh text = item.GetComponentInChildren<TextMesh>();
		// Reads like "name 1/3 $200", with the price left off at the top level.
		text.text = languageManager.getText(item.name) + " " + dataContainer.getLevel(item.name) + "/" + dataContainer.getMaxLevel(item.name) + (price < 0 ? string.Empty : " $" + price);
		languageManager.changeFont(text);
	}

	private void onUpgradeClick(CommonButton target) {
		string name = target.gameObject.name;
		int price = dataContainer.getPrice(name);
		int money = PlayerPrefs.GetInt("money");
		// The top level is checked before money, so a maxed upgrade never shows the no-money text.
		if (price < 0) {
			message.text = languageManager.getText("upgrade_max_level");
			return;
		}
		if (money < price) {
			message.text = languageManager.getText("upgrade_no_money");
			return;
		}
		PlayerPrefs.SetInt("money", money - price);
		dataContainer.setLevel(name, dataContainer.getLevel(name) + 1);
		int bought = PlayerPrefs.GetInt("upgradesBought") + 1;
		PlayerPrefs.SetInt("upgradesBought", bought);
		PlayerPrefs.Save();
		currentMoney.text = PlayerPrefs.GetInt("money").ToString();
		message.text = string.Empty;
		showUpgrade(target.gameObject);
		achievementsManager.checkAchivement("achievement_upgrades", bought);
		achievementsManager.checkAchivement("achievement_upgrades2", bought);
		achievementsManager.checkAchivement("achievement_upgrades3", bought);
		// checkAchivement stays true for every count at or above the trigger, so the report
		// repeats on each later purchase.
		if (achievementsManager.checkAchivement("achievement_upgrades4", bought)) {
			GCAchievements.report(GCAchievements.UPGRADES);
		}
	}

	private void onAchievementsClick(CommonButton target) {
		Destroy(gameObject);
		popupManager.showAchievementsPopup();
	}
}
