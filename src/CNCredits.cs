/*
 * Credits screen that loads the menu scene chosen by CNMenu.getSceneName() when either close
 * button is tapped or the Escape (Android back) key is released.
 */
using UnityEngine;

public class CNCredits : MonoBehaviour
{
	public CommonButton btnClose;
	public CommonButton btnClose2;
	
	void Start ()
	{
		btnClose.clickSignal += onCloseClick;		
		btnClose2.clickSignal += onCloseClick;		
	}

	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			onCloseClick(btnClose);
		}
	}

	private void onCloseClick(CommonButton target) {
		Application.LoadLevel(CNMenu.getSceneName());
	}
	
}
