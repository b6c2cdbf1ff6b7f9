/*
 * Tap handler. When it is enabled and the "tutorial_penguin_ready" key exists, a mouse-down on the
 * enemy's collider counts a kill on BeesCounter, shows the Star child's animation, plays a kill
 * sound and switches to the die group.
 */
using UnityEngine;

public class EnemyLifeChecker : MonoBehaviour {
	
	void Start () 
	{
	}
	
	void OnMouseDown () 
	{
        if (!enabled)
		{
			return;
		}
		
		if (!PlayerPrefs.HasKey("tutorial_penguin_ready")) {
			return;
		}
		
		GameObject.Find("BeesCounter").GetComponent<BeesCounter>().Count();
		
		transform.FindChild("Star").gameObject.SetActive(true);
		transform.FindChild("Star").animation.Play();
		
		// Random.Range(0, 3) gives 0, 1 or 2, and that number is appended as text to the sound name.
		SoundManager.Instance.playFreeSound("penguinKill"+Random.Range(0, 3), transform.position);
		
        gameObject.GetComponent<EnemyAI>().fsm.changeToGroup(EnemyAI.DIE_STATE);
    }
	
}
