/*
 * Holds one hero-message row whose Detail column packs ';'-separated index:text pairs, which
 * GetContentMap decodes into a dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class TD_HeroMessageData {

	[HideInInspector]
	public bool ShowPosition = false;
	public string Id;
	public OpenTypeName OpenType;
	public string TypeDetail;
	public string Detail;
	public TD_HeroMessageData ()
	{
	}
	
	public TD_HeroMessageData Clone()
	{
		TD_HeroMessageData data = new TD_HeroMessageData();
		data.ShowPosition = ShowPosition;
		data.Id = Id;
		data.OpenType = OpenType;
		data.TypeDetail = TypeDetail;
		data.Detail = Detail;
	
		return data;
	}
	
	/// <summary>
	/// Gets the content info.
	/// 
	/// 表格格式：";"分割的数组表达 数据格式为"第一个";"视图的标签ID，表达是否解锁"：”/需反射到Item的预制体名，
	/// </summary>
	/// <returns>The content info.</returns>
	public Dictionary<int,string> GetContentMap()
	{
		
		Dictionary<int,string> Info = new Dictionary<int, string>();
		
		string[] sArray = Detail.Split (';');
		
		for (int i=0, imax = sArray.Length; i<imax; i++)
		{
			string[] tArray = sArray [i].Split (':'); 
			// Segments without a ':' are skipped and parts after the second are ignored. For
			// example, "1:abc;2:def" gives {1:"abc",2:"def"}, and a repeated index makes Add
			// throw.
			if(tArray.Length < 2)
			{
				continue;
			}
			Info.Add(int.Parse(tArray[0]),tArray[1].ToString());
			
		}
		return Info;
	}
	

}
