/*
 * A serializable record pairing an integer id with a name string; Clone copies all three fields,
 * including the inspector-hidden ShowPosition flag, into a new instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TD_RobotNameCData
{
  [UnityEngine.HideInInspector]  public bool ShowPosition = false;
  
  public int id = 0;
  
  public string Name = null;
  
  public TD_RobotNameCData(){}
  
  public TD_RobotNameCData Clone()
  {
    TD_RobotNameCData mTD_RobotNameCData = new TD_RobotNameCData();
    mTD_RobotNameCData.ShowPosition = this.ShowPosition;
    mTD_RobotNameCData.id = this.id;
    mTD_RobotNameCData.Name = this.Name;
    return mTD_RobotNameCData;
  }
}
