/*
 * Counts calls and reports each new total to GCAchievements as PENGUINS.
 */
using UnityEngine;

public class BeesCounter : MonoBehaviour {
	public int count;

	public void Count() {
		count++;
		GCAchievements.report(GCAchievements.PENGUINS, count);
	}
}
