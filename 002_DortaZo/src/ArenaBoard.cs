/*
 * Builds the arena board. On open it reads the level list held by ArenaBoardMgr and clones one
 * ArenaItem per level under the grid. It stacks the items vertically using each item's reported
 * spacing, then points the slider at the player's level. Init iterates the manager's list
 * directly, so ArenaBoardMgr.Open must have filled that list before the board opens.
 */
using System.Collections.Generic;
using UnityEngine;
using CUIFrame;

/// <summary>
/// 錦標賽Arena面板
/// </summary>
public class ArenaBoard : UIBase
{
    /// <summary>
    /// 關閉按鈕
    /// </summary>
	[SerializeField]
    private GameObject btn_close;

    [SerializeField]
    private Transform gridRoot;

    [SerializeField]
    private ArenaItem arenaSample;

    [SerializeField]
    private UISlider slider;

    /// <summary>
    /// 所有的錦標賽項目
    /// </summary>
    private List<TD_CompetitiveLevelData> arenaData = null;

    /// <summary>
    /// 各項目的間距
    /// </summary>
    private List<int> pos = null;

    /// <summary>
    /// 所有項目物件的列表
    /// </summary>
    private List<ArenaItem> itemlist = null;

    /// <summary>
    /// 玩家的資訊
    /// </summary>
    private PlayerInfo playerInfo = null;

    /// <summary>
    /// 所有可停留的高度
    /// </summary>
    private List<float> sliderPos = null;

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();

        Init();
    }

    public override void StartCloseEvent()
    {
        base.StartCloseEvent();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // pos[0] is a zero placeholder. Each item's GetNextPos is stored one slot later, so pos[i]
        // holds the spacing that item i-1 reported.
        pos = new List<int>();
        pos.Add(0);
        itemlist = new List<ArenaItem>();
        arenaData = ArenaBoardMgr.Instance.GetDatas();

        UIEventListener.Get(btn_close).onClick = (go) =>
        {
            ArenaBoardMgr.Instance.Close();
        };

        // 生成对应的物件
        for (int i = 0; i < arenaData.Count; i++)
        {
            GameObject go = GameObject.Instantiate(arenaSample.gameObject);
            ArenaItem item= go.GetComponent<ArenaItem>();
            item.transform.parent = gridRoot.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.gameObject.SetActive(true);
            item.SetInfo(arenaData[i]);
            pos.Add(item.GetNextPos());
            itemlist.Add(item);
        }

        SetPos();
    }

    private void SetPos()
    {
        // Assumes at least one level. Each later item sits at the previous item's y plus pos[i];
        // for example, spacings 150 and 200 give y values 0, 150 and 350.
        itemlist[0].transform.localPosition = Vector3.zero;
        for (int i = 1; i < arenaData.Count; i++)
        {
            itemlist[i].transform.localPosition = new Vector3(0, pos[i] + itemlist[i - 1].transform.localPosition.y, 0);
        }

        // YourArenaLevel is used as a list index, so it must be in 0..Count-1. The value is that
        // item's y as a fraction of the last item's y, so level 0 maps to 0 and the last level
        // maps to 1.
        slider.value = itemlist[ArenaBoardMgr.Instance.YourArenaLevel].transform.localPosition.y / itemlist[itemlist.Count-1].transform.localPosition.y;
    }

   
}
