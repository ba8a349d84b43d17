using UnityEngine;

/// <summary>
/// Empty component with no behaviour in this code.
/// </summary>
public class VideoItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
