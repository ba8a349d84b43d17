/*
 * Serializable row pairing an ID with a Chinese string and its Pinyin; Clone copies all four
 * fields into a new instance.
 */
using UnityEngine;
[System.Serializable]
public class TD_LanguageFilterData {

	[HideInInspector]
	public bool ShowPosition = false;
	public int ID;
	public string Chinese;
	public string Pinyin;
	public TD_LanguageFilterData ()
	{
	}
	
	public TD_LanguageFilterData Clone()
	{
		TD_LanguageFilterData data = new TD_LanguageFilterData();
		data.ShowPosition = ShowPosition;
		data.ID = ID;
		data.Chinese = Chinese;
		data.Pinyin = Pinyin;
	
		return data;
	}
}
