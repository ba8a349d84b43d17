/*
 * Fills the profile's battle-team slots from a list of card records, makes each slot open that
 * card's info board when clicked, and shows the team's average cost to one decimal place.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Class: PlayerProfileBattleTeamArea
/// 
/// Created: 2016/11/3 11:34
/// 
/// Description:玩家信息界面战斗卡牌区域
/// </summary>
public class PlayerProfileBattleTeamArea : MonoBehaviour
{
    [SerializeField] private SlotBase[] _battleTeamCards;

    [SerializeField] private UILabel    _averageCostLabel;

    public void SetInfo(List<ObjectData> battleTeam)
    {
        // The shown team's cost: each HP card (血条) counts as the other cards' average plus 1, as
        // LobbyCardBoardManager.CurrentTeamCost counts the own team.
        float allCost = 0f;
        int mirrorCount = 0;
        // The loop is driven by the slot count, so battleTeam must hold at least as many entries
        // as there are slots.
        for (int i = 0, count = _battleTeamCards.Length; i < count; i++)
        {
            if (TD_CardsDataManage.Instance.GetTD_CardsData(battleTeam[i].QueryInt(GameTools.ToName(DisplayType.TID))).CardType == (int)CardType.Mirroring)
                mirrorCount++;
            else
                allCost += battleTeam[i].QueryInt(GameTools.ToName(DisplayType.Cost_I));
            // The index is copied so each click handler keeps its own slot position rather than
            // the loop variable's final value.
            int index = i;
            _battleTeamCards[i].SetInfo(battleTeam[i]);
            UIEventListener.Get(_battleTeamCards[i].gameObject).onClick = (go) => {
                CardInfoBoard.Show(battleTeam[index].QueryInt(GameTools.ToName(DisplayType.TID)));
            };
        }
        int otherCount = _battleTeamCards.Length - mirrorCount;
        // Example: 4 slots, 2 HP cards and other costs 3 and 5 give allCost 8, otherCount 2,
        // average 4, so each HP card counts 5 and the result is (8 + 10) / 4 = 4.5, shown as
        // "4.5".
        float averageCost = (allCost + ((otherCount == 0 ? 0f : allCost / otherCount) + 1f) * mirrorCount) / _battleTeamCards.Length;
        string cost = averageCost.ToString("0.0");
        this._averageCostLabel.text = cost;
    }
}
