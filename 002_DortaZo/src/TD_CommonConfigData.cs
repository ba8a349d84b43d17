/*
 * Serializable key, value and notes row whose Clone copies each field into a new instance, so
 * reassigning a field on the copy leaves the source untouched.
 */
using UnityEngine;
using System;
[Serializable]
public class TD_CommonConfigData
{
	[HideInInspector]
	public bool ShowPosition;  
	public string Key;
	public string Value;
	public string Notes;

	public TD_CommonConfigData()
	{

	}
	 public TD_CommonConfigData Clone()
	{
		TD_CommonConfigData data = new TD_CommonConfigData();
		data.ShowPosition = this.ShowPosition;
		data.Key = this.Key;
		data.Value = this.Value;
		data.Notes = this.Notes;
		return data;
	}
}
