/*
 * Title screen settings and references: the outro clip to play, the new-game popup, the buttons
 * and their labels.
 */
using UnityEngine;

public partial class TitleScreen : MonoBehaviour {
	public string outroAnimationName = "IntroOut";
	// Newgame popup
	public NewGamePopup newGamePopup;
	// Buttons
	public CommonButton continueButton;
	public CommonButton musicButton;
	public CommonButton newGameButton;
	public CommonButton menuButton;
	public CommonButton moreButton;
	public CommonButton ppButton;
	
	public TextMesh continueText;
	public TextMesh newGameText;
	
	// Language manager
	public LanguageManager languageManager;
	
	private string nextScreen;
	/// <summary>
	/// Cleared while the new-game confirmation is showing.
	/// </summary>
	private bool buttonsEnable = true;
}
