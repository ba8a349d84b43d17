/*
 * Serializable row mapping a string Id to its Content text; Clone copies all three fields into a
 * new instance.
 */
using UnityEngine;
[System.Serializable]
public class TD_Language_SCHData {

	[HideInInspector]
	public bool ShowPosition = false;
	public string Id;
	public string Content;
	public TD_Language_SCHData ()
	{
	}
	
	public TD_Language_SCHData Clone()
	{
		TD_Language_SCHData data = new TD_Language_SCHData();
		data.ShowPosition = ShowPosition;
		data.Id = Id;
		data.Content = Content;
	
		return data;
	}
}
