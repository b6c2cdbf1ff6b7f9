using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps named groups of MonoBehaviours plus one list of every registered behaviour. Switching to a
/// group enables exactly that group's members and disables every other registered behaviour.
/// </summary>
public class SimpleFSM {
	
	private Hashtable _groups;
	private ArrayList _monoBehaviours;
	private string _currentGroup;
	
	public SimpleFSM() {
		_groups = new Hashtable();
		_monoBehaviours = new ArrayList();
	}
	
	public string currentGroup {
		get {
			return _currentGroup;
		}
	}
	
	public void addBehaviour(string groupName, MonoBehaviour monoBehaviour) {
		if (!_groups.Contains(groupName)) {
			_groups[groupName] = new ArrayList();
		}
		
		// Duplicate registrations are ignored, and one behaviour may belong to several groups.
		if (_monoBehaviours.IndexOf(monoBehaviour) == -1) {
			_monoBehaviours.Add(monoBehaviour);
		}
		
		if (((ArrayList)_groups[groupName]).IndexOf(monoBehaviour) == -1) {
			((ArrayList)_groups[groupName]).Add(monoBehaviour);
		}
	}
	
	public void changeToGroup(string groupName) {
		_currentGroup = groupName;
		foreach (MonoBehaviour monoBehaviour in _monoBehaviours) {
			// The group must have been created with addBehaviour. For an unknown name the
			// Hashtable returns null, and the IndexOf call throws.
			monoBehaviour.enabled = !(((ArrayList)_groups[groupName]).IndexOf(monoBehaviour) == -1);
		}
	}
}
