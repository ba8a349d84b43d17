/*
 * Holds a designer-edited table that pairs two KeyCode values with a card ID. It is stored as a
 * ScriptableObject asset and loaded from Resources on first access, and each row can be copied
 * with Clone.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BattlePVEPutCardKeyData
{
	[HideInInspector]
	public bool ShowPosition;

	[Tooltip("ID")]
	public int ID;
	[Tooltip("组合键_A")]
	public KeyCode Key_A;
	[Tooltip("组合键_B")]
	public KeyCode Key_B;
	[Tooltip("卡片ID")]
	public int CardID;
	[Tooltip("备注")]
	public string Desc;

	/// <summary>
	/// Copies every field one by one, so edits to the copy leave the stored asset row unchanged.
	/// </summary>
	public BattlePVEPutCardKeyData Clone()
	{
		BattlePVEPutCardKeyData data = new BattlePVEPutCardKeyData();
		data.ShowPosition = ShowPosition;
		data.ID = ID;
		data.Key_A = Key_A;
		data.Key_B = Key_B;
		data.CardID = CardID;
		data.Desc = Desc;
		return data;
	}
}

[System.Serializable]
[CreateAssetMenu(menuName = "ScriptableObject/BattlePVEPutCardKeyDataManage", order = 90)]
public class BattlePVEPutCardKeyDataManage : ScriptableObject
{
	private static BattlePVEPutCardKeyDataManage instance;
	
	public static BattlePVEPutCardKeyDataManage Instance
	{
		get
		{
			// If the asset is not found, instance stays null and the load is retried on every
			// access.
			if (instance == null)
			{
				instance = Resources.Load <BattlePVEPutCardKeyDataManage>("BattlePVEPutCardKeyDataManage");
			}
			
			return instance;
		}
	}
	
	public int Count;
	
	public List<BattlePVEPutCardKeyData> BattlePVEPutCardKeyDataList = new List<BattlePVEPutCardKeyData>();
	
	public List<BattlePVEPutCardKeyData> List
	{
		get { return BattlePVEPutCardKeyDataList;}
		set { BattlePVEPutCardKeyDataList = value; }
	}
}
