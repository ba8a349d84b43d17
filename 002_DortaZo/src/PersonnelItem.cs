using UnityEngine;

/// <summary>
/// Empty component; it only marks the panel for non-apply chat lines.
/// </summary>
public class PersonnelItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
