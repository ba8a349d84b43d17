/*
 * Defines a serializable head portrait row with an icon name, unlock string and icon type, plus a
 * Clone that copies it.
 */
using System;

using UnityEngine;


[Serializable]
public class TD_HeadPortraitData
{
	[HideInInspector]
	public bool ShowPosition = false;
	public int Id;
	public string IconName;
	public string Unlock;
    public IconTypeName IconType;

    #region  Add Reset Function

    public TD_HeadPortraitData()
    {
    }
    /// <summary>
    /// Copies all five fields into a new independent row.
    /// </summary>
    public TD_HeadPortraitData Clone()
    {
        TD_HeadPortraitData newTD_AchievementData = new TD_HeadPortraitData();

        newTD_AchievementData.ShowPosition = this.ShowPosition;
        newTD_AchievementData.Id = this.Id;
        newTD_AchievementData.IconName = this.IconName;
        newTD_AchievementData.Unlock = this.Unlock;
        newTD_AchievementData.IconType = this.IconType;
        return newTD_AchievementData;
    }
	
	#endregion
	
}
