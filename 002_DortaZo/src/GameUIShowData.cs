/*
 * Holds one queued UI show: the action that shows it, an optional init action, the game state
 * whose entry triggers it, a priority used for ordering, and a delay in seconds before showing.
 * The setters are private, so values are filled only through GetData.
 */
using System;
using UnityEngine;

public class GameUIShowData
{
    /// <summary>
    /// 需要显示的界面初始化方法
    /// </summary>
    public Action InitAction { get; private set; }

    /// <summary>
    /// 需要显示的界面打开后方法
    /// </summary>
    public Action ShowAction { get; private set; }

    /// <summary>
    /// 需要显示的界面类型
    /// </summary>
    public GameState ShowState { get; private set; }

    /// <summary>
    /// 显示优先类型
    /// </summary>
    public ShowPriorityType ShowPriority { get; private set; }

    /// <summary>
    /// 显示延迟
    /// </summary>
    public float DelayTime { get; private set; }
  


    /// <summary>
    /// If delayTime is omitted it is 0, and if initAction is omitted it is null.
    /// </summary>
    public static GameUIShowData GetData(Action showAction, GameState showType,ShowPriorityType showPriority,float delayTime =0,Action initAction=null)
    {
        GameUIShowData data = new GameUIShowData();
        data.InitAction = initAction;
        data.ShowAction = showAction;
        data.ShowState = showType;
        data.ShowPriority = showPriority;
        data.DelayTime = delayTime;        
        return data;
    }
}
