/*
 * Fields of the summary popup: the multipliers that turn stats into scores, the references
 * PopupManager fills in after instantiating it, the labels, buttons and medals, and the values
 * that Start computes for the count.
 */
using UnityEngine;

public partial class SummaryPopup : MonoBehaviour {
	/// <summary>
	/// With the default multiplier of 1, each score equals its raw stat.
	/// </summary>
	public float distanceMult = 1;
	public float heightMult = 1;
	public float velocityMult = 1;
	public float enemiesMult = 1;
	
	public TutorialsManager tutorialsManager;
	public DataContainer dataContainer;
	public PopupManager popupManager;
	public LanguageManager languageManager;
	public FinnScript playerScript;
	// Text fields
	public exSpriteFont continueButtonLabel;
	public BeesCounter enemiesCounter;
	public AchievementsManager achievementsManager;
	public TextMesh totalLabel;
	public TextMesh currentMoney;
	public TextMesh distance;
	public TextMesh maxVelocity;
	public TextMesh maxHeight;
	public TextMesh maxStars;
	public TextMesh distanceScore;
	public TextMesh maxVelocityScore;
	public TextMesh maxHeightScore;
	public TextMesh maxStarsScore;
	public TextMesh totalScore;
	public CommonButton continueButton;
	public CommonButton watchReplayButton;
	// Finn Marker & medals
	public GameObject finnMark;
	public GameObject distanceMedal;
	public GameObject maximunHeightMedal;
	public GameObject maximunSpeedMedal;
	public GameObject maximunEnemiesMedal;
	// Values
	private int distanceValue;
	private int maxHeightValue;
	private int maxVelocityValue;
	private int maxStarsValue;
	private int totalValue;
	private int currentMoneyValue;
	/// <summary>
	/// Starts true, so no button acts before countScore clears it.
	/// </summary>
	private bool exiting = true;
}
