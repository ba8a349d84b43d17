/*
 * Shows a player's last and best legend rankings and legend trophy count, binds an info button
 * that pops up the season rules text, and exposes its own UIWidget so the profile board can shift
 * its layout by that widget's height.
 */
using UnityEngine;

/// <summary>
/// Class: PlayerProfileSeasonInfoArea
/// 
/// Created: 2016/11/3 11:47
/// 
/// Description:玩家信息界面赛季信息区
/// </summary>
public class PlayerProfileSeasonInfoArea : MonoBehaviour
{
    [SerializeField] private UILabel    _lastRankingLabel;

    [SerializeField] private UILabel    _bestRankingLabel;

    [SerializeField] private UILabel    _legendTrophyLabel;

    private UIWidget    _myWidget;

    [SerializeField] private GameObject _infoBtn;


    /// <summary>
    /// Looks up the UIWidget on this object on first use and caches it.
    /// </summary>
    public UIWidget MyWidget
    {
        get
        {
            if (null == _myWidget)
            {
                _myWidget = this.GetComponent<UIWidget>();
            }
            return this._myWidget;
        }
    }

    public void SetInfo(ObjectData data)
    {
        _lastRankingLabel.text = data.QueryInt(GameTools.ToName(DisplayType.LastLegendRanking_I)).ToString();
        _bestRankingLabel.text = data.QueryInt(GameTools.ToName(DisplayType.BestLegendRanking_I)).ToString();
        _legendTrophyLabel.text = data.QueryInt(GameTools.ToName(DisplayType.LegendTrophy_I)).ToString();
        // The click handler is assigned rather than added, so calling SetInfo repeatedly leaves a
        // single handler.
        SetBtnEvent();
    }

    private void SetBtnEvent()
    {
        UIEventListener.Get(_infoBtn).onClick = go => {
            TextTipBoard.Show(go, new Vector2(-70f, -70f), GameTools.ToLanguage("Ranking_Season_Rules"));
        };
    }
}
