/*
 * Holds one item row and decodes two packed columns: DropShow as ';'-separated index:text pairs
 * and Price as amount:moneyType.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TD_ItemData {

	[HideInInspector]
	public bool ShowPosition = false;
	public int ID;
	public string Name;
	public string Icon;
	public int Quality;
	public int Type;
	public int OpenTime;
	public string DropShow;
	public int CompetitiveLevel;
	public string Desc;
	public string Price;
	public string Model;
	public string Effect;
	public string SelectDrop;
	public TD_ItemData ()
	{
	}
	
	public TD_ItemData Clone()
	{
		TD_ItemData data = new TD_ItemData();
		data.ShowPosition = ShowPosition;
		data.ID = ID;
		data.Name = Name;
		data.Icon = Icon;
		data.Quality = Quality;
		data.Type = Type;
		data.OpenTime = OpenTime;
		data.DropShow = DropShow;
		data.CompetitiveLevel = CompetitiveLevel;
		data.Desc = Desc;
		data.Price = Price;
		data.Model = Model;
		data.Effect = Effect;
		data.SelectDrop = SelectDrop;
		return data;
	}

	public Dictionary<int,string> GetDropInfo()
	{

		Dictionary<int,string> Info = new Dictionary<int, string>();
		
		string str = DropShow;
		string[] sArray = str.Split (';');
		
		for (int i=0, imax = sArray.Length; i<imax; i++)
		{
			// For example, "1:a;2:b" gives {1:"a",2:"b"}. Segments without a ':' are skipped, and
			// a repeated index makes Add throw.
			string[] tArray = sArray [i].Split (':');
			if(tArray.Length < 2)
			{
				continue;
			}
			Info.Add(int.Parse(tArray[0]),tArray[1].ToString());
			
		}
		return Info;
	}

	public int GetCostMoney(out int moneyType)
	{
		string str = Price;
		string[] sArray = str.Split (':');
		// For example, "100:2" returns 100 with moneyType 2. A Price without ':' returns 0 and
		// sets moneyType to 0, and a non-numeric part makes int.Parse throw.
		if(sArray.Length<2)
		{
			moneyType  =0;
			return 0;
		}

		moneyType = int.Parse(sArray[1]);
		return int.Parse(sArray[0]);

	}
}
