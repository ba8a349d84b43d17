/*
 * Serializable loading-screen tip row with an ID, a Level and Content text; Clone copies all four
 * fields.
 */
using UnityEngine;
[System.Serializable]
public class TD_LoadingTipsData {

	[HideInInspector]
	public bool ShowPosition = false;
	public int ID;
	public int Level;
	public string Content;
	public TD_LoadingTipsData ()
	{
	}
	
	public TD_LoadingTipsData Clone()
	{
		TD_LoadingTipsData data = new TD_LoadingTipsData();
		data.ShowPosition = ShowPosition;
		data.ID = ID;
		data.Level = Level;
		data.Content = Content;
	
		return data;
	}
}
