/*
 * Builds the end-of-run summary. Start reads the run from the player, the bee counter and the
 * achievements, then shows the raw stats and scales them into scores. It then updates records and
 * leaderboards, credits the money and starts countScore. countScore animates each score field in
 * turn and then the money. The shared exiting flag is true until countScore clears it, which
 * blocks the buttons; setting it again stops any count loop.
 */
using UnityEngine;
using System.Collections;

public partial class SummaryPopup : MonoBehaviour {
	private void Start() {
		exiting = true;
		totalLabel.text = languageManager.getText("total_label");
		tutorialsManager.showTutorial("tutorial_summary");
		continueButton.clickSignal += new CommonButton.ClickDelegator(onContinueClick);
		watchReplayButton.clickSignal += new CommonButton.ClickDelegator(onWatchReplayClick);
		watchReplayButton.gameObject.SetActive(false);
		
		languageManager.changeFont(distance);
		languageManager.changeFont(maxHeight);
		languageManager.changeFont(maxVelocity);
		languageManager.changeFont(maxStars);
		languageManager.changeFont(totalLabel);
		languageManager.changeFont(distanceScore);
		languageManager.changeFont(maxHeightScore);
		languageManager.changeFont(maxVelocityScore);
		languageManager.changeFont(maxStarsScore);
		languageManager.changeFont(totalScore);
		
		// Raw stats are the player's x position and recorded maxima divided by 10, kept as ints;
		// the top labels show these unscaled numbers.
		distanceValue = (int)(playerScript.transform.position.x / 10);
		maxHeightValue = playerScript.maxHeight / 10;
		maxVelocityValue = playerScript.maxVelocity / 10;
		maxStarsValue = enemiesCounter.count + achievementsManager.achievementScore;
		
		distance.text = distanceValue.ToString();
		maxHeight.text = maxHeightValue.ToString();
		maxVelocity.text = maxVelocityValue.ToString();
		maxStars.text = maxStarsValue.ToString();
		
		// From here on the fields hold scores: each stat times its multiplier, truncated, so 37 at
		// 1.5 gives 55.
		distanceValue = (int)(distanceValue * distanceMult);
		maxHeightValue = (int)(maxHeightValue * heightMult);
		maxVelocityValue = (int)(maxVelocityValue * velocityMult);
		maxStarsValue = (int)(maxStarsValue * enemiesMult);
		
		// A record must be strictly greater than the stored one, and a missing key reads as 0;
		// when a stat sets no record, its medal is hidden.
		if (distanceValue > PlayerPrefs.GetInt("maxDistance")) {
			PlayerPrefs.SetInt("maxDistance", distanceValue);
			PlayerPrefs.SetFloat("recordDistance", playerScript.transform.position.x);
			if (AvailableFeature.hasGameCenter() && Social.localUser.authenticated) {
				// The leaderboard gets the score divided back by its multiplier, so with the
				// default of 1 it is the raw stat.
				Social.ReportScore((long)(distanceValue / distanceMult), "SJFDistance", delegate(bool success) {
					Debug.Log(success ? "Reported score successfully" : "Failed to report score");
				});
			}
		} else {
			distanceMedal.SetActive(false);
		}
		if (maxHeightValue > PlayerPrefs.GetInt("maxHeight")) {
			PlayerPrefs.SetInt("maxHeight", maxHeightValue);
			if (AvailableFeature.hasGameCenter() && Social.localUser.authenticated) {
				Social.ReportScore((long)(maxHeightValue / heightMult), "SJFHeight", delegate(bool success) {
					Debug.Log(success ? "Reported score successfully" : "Failed to report score");
				});
			}
		} else {
			maximunHeightMedal.SetActive(false);
		}
		// Speed records are stored and earn a medal but are not sent to a leaderboard.
		if (maxVelocityValue > PlayerPrefs.GetInt("maxSpeed")) {
			PlayerPrefs.SetInt("maxSpeed", maxVelocityValue);
		} else {
			maximunSpeedMedal.SetActive(false);
		}
		if (maxStarsValue > PlayerPrefs.GetInt("maxStars")) {
			PlayerPrefs.SetInt("maxStars", maxStarsValue);
			if (AvailableFeature.hasGameCenter() && Social.localUser.authenticated) {
				Social.ReportScore((long)(maxStarsValue / enemiesMult), "SJFPenguins", delegate(bool success) {
					Debug.Log(success ? "Reported score successfully" : "Failed to report score");
				});
			}
		} else {
			maximunEnemiesMedal.SetActive(false);
		}
		
		totalValue = distanceValue + maxHeightValue + maxVelocityValue + maxStarsValue;
		distanceScore.text = "0";
		maxVelocityScore.text = "0";
		maxHeightScore.text = "0";
		maxStarsScore.text = "0";
		totalScore.text = "0";
		
		// The award is saved before any counting, so leaving early keeps it; the old balance is
		// kept as the money count's starting point.
		currentMoneyValue = PlayerPrefs.GetInt("money");
		PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + totalValue * 1);
		currentMoney.text = currentMoneyValue.ToString();
		
		// Maps x onto the progress bar: x of 0 gives -250, the castle's distance gives 190, and
		// about 1.11 times that distance or more is held at 240.
		float pos = Mathf.Min(-250 + 440 * (playerScript.gameObject.transform.position.x / dataContainer.getVariable("ice_king_castle")), 240);
		finnMark.transform.localPosition = new Vector3(pos, finnMark.transform.localPosition.y, finnMark.transform.localPosition.z);
		
		// A run with LevelWiner enabled goes straight to the outro scene and skips the count.
		if (playerScript.GetComponent<LevelWiner>().enabled) {
			Application.LoadLevel("GameOutroComicPreloader");
		} else {
			StartCoroutine(countScore());
		}
	}
	
	private IEnumerator countScore() {
		yield return new WaitForSeconds(2.0f);
		yield return Resources.UnloadUnusedAssets();
		// Continue and Replay can act only from here on.
		exiting = false;
		yield return StartCoroutine(completeTextField(0, distanceValue, distanceScore));
		yield return StartCoroutine(completeTextField(0, maxHeightValue, maxHeightScore));
		yield return StartCoroutine(completeTextField(0, maxVelocityValue, maxVelocityScore));
		yield return StartCoroutine(completeTextField(0, maxStarsValue, maxStarsScore));
		yield return StartCoroutine(completeTextField(0, totalValue, totalScore));
		yield return StartCoroutine(completeTextField(currentMoneyValue, PlayerPrefs.GetInt("money"), currentMoney));
		yield return new WaitForSeconds(1.0f);
		Kamcord.StopRecording();
		StopCoroutine("countScore");
	}
	
	private IEnumerator completeTextField(int initialValue, int finalValue, TextMesh container) {
		while(initialValue != finalValue && !exiting) {
			// Each step is a hundredth of the target and at least 1, so a target of 250 climbs by
			// 2 in 125 ticks.
			initialValue += Mathf.Max(finalValue / 100, 1);
			initialValue = Mathf.Min(initialValue, finalValue);
			container.text = initialValue.ToString();
			if (Input.GetButtonDown("Fire1")) {
				// Sets the value one below the target, so the next tick lands on the target and
				// the loop ends.
				initialValue = finalValue - 1;
			}
			SoundManager.Instance.playSound("scoreCounter", audio);
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	private void onContinueClick(CommonButton target) {
		if (exiting) {
			return;
		}
		// Setting exiting ends a running count loop at its next check, and the label jumps
		// straight to the saved balance.
		exiting = true;
		StopCoroutine("countScore");
		currentMoney.text = PlayerPrefs.GetInt("money").ToString();
		continueButton.clickSignal -= new CommonButton.ClickDelegator(onContinueClick);
		animation.Play("SummaryOut");
		Kamcord.StopRecording();
		popupManager.showUpgradesPopup();
	}
	
	private void onWatchReplayClick(CommonButton target) {
		if (exiting) {
			return;
		}
		Kamcord.StopRecording();
		Kamcord.ShowView();
	}
	
	private void Update() {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			onContinueClick(continueButton);
		}
	}
}
