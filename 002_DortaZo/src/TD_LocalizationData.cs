/*
 * Serializable localization row tying an ID and a LanguageTypeName value to its Desc text; Clone
 * copies all four fields.
 */
using UnityEngine;

[System.Serializable]
public class TD_LocalizationData {

	[HideInInspector]
	public bool ShowPosition = false;
	public int ID;
	public LanguageTypeName LanguageType;
	public string Desc;
	public TD_LocalizationData ()
	{
	}
	
	public TD_LocalizationData Clone()
	{
		TD_LocalizationData data = new TD_LocalizationData();
		data.ShowPosition = ShowPosition;
		data.ID = ID;
		data.LanguageType = LanguageType;
		data.Desc = Desc;
	
		return data;
	}
}
