using UnityEngine;

public class UpgradesButton : CommonButton {
	public PopupManager popupManager;

	// leaves the achievements popup that holds this button for the upgrades popup
	protected override void _onClick(CommonButton target) {
		Transform popup = transform;
		while (popup.GetComponent<AchievementsPopup>() == null) popup = popup.parent;
		Destroy(popup.gameObject);
		popupManager.showUpgradesPopup();
	}
}
