/*
 * Sends the game_launch placement through PlacementSender when the object starts.
 */
using UnityEngine;

public class GameLaunch : MonoBehaviour {
	public void Start () {
		PlacementSender.Send("game_launch");
	}
}
