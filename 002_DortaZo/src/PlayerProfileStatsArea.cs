/*
 * Fills the profile's statistics block. Its title labels come from localized strings, and its
 * values are read from the player record: wins, three-crown wins, cards found, highest trophies,
 * donations and the favourite card. The favourite card is resolved through the card table to its
 * localized name, with a "none" text when it cannot be found.
 */
using UnityEngine;

/// <summary>
/// Class: PlayerProfileStatsArea
/// 
/// Created: 2016/11/3 11:34
/// 
/// Description:玩家信息界面统计信息
/// </summary>
public class PlayerProfileStatsArea : MonoBehaviour
{
    [SerializeField] private UILabel _playerStatisticsTitleLabel;               //玩家统计标题
    [SerializeField] private UILabel _winCountTitleLabel;                       //总获胜次数标题
    [SerializeField] private UILabel _favoriteCardTitleLabel;                   //喜欢的卡片标题
    [SerializeField] private UILabel _threeCrownWinCountTitleLabel;             //完美胜利次数标题
    [SerializeField] private UILabel _cardsFountCountTitleLabel;                //收集的卡牌标题
    [SerializeField] private UILabel _hightestCupTitleLabel;                    //最高奖杯标题
    [SerializeField] private UILabel _totalDonationsTitleLabel;                 //捐赠的总卡牌数标题

    [SerializeField] private UILabel _winCountLabel;                            //总获胜次数   
    [SerializeField] private UILabel _favoriteCardLabel;                        //喜欢的卡片
    [SerializeField] private UILabel _threeCrownWinCountLabel;                  //完美胜利次数
    [SerializeField] private UILabel _cardsFountCountLabel;                     //收集的卡牌
    [SerializeField] private UILabel _hightestCupLabel;                         //最高奖杯
    [SerializeField] private UILabel _totalDonationsLabel;                      //捐赠的总卡牌数


    public void SetInfo(ObjectData data)
    {
        // Titles are rewritten on every call, so the block picks up the current language each time
        // it is shown.
        _playerStatisticsTitleLabel.text    = LocalizationManager.Player_Statistics;
        _winCountTitleLabel.text            = LocalizationManager.Player_Win_Times;
        _favoriteCardTitleLabel.text        = LocalizationManager.Player_Usual_Use;
        _threeCrownWinCountTitleLabel.text  = LocalizationManager.Player_Get_Full_Crown;
        _cardsFountCountTitleLabel.text     = LocalizationManager.Player_Number_Of_Card;
        _hightestCupTitleLabel.text         = LocalizationManager.Player_Highest_Cup;
        _totalDonationsTitleLabel.text      = LocalizationManager.Player_Donate_Time;
        // Numeric values are read as ints and converted to text, so a missing key shows whatever
        // QueryInt returns for it.
        this._winCountLabel.text            = data.QueryInt(GameTools.ToName(DisplayType.WinNum_I)).ToString();
        this._threeCrownWinCountLabel.text  = data.QueryInt(GameTools.ToName(DisplayType.ThreeStars_I)).ToString();
        // The found-card count is read directly as a string, unlike the other values, which go
        // through QueryInt.
        this._cardsFountCountLabel.text     = data.QueryString(GameTools.ToName(DisplayType.GetCardCount_I));
        this._hightestCupLabel.text         = data.QueryInt(GameTools.ToName(DisplayType.TrophyMax_I)).ToString();
        this._totalDonationsLabel.text      = data.QueryInt(GameTools.ToName(DisplayType.DonateNum_I)).ToString();

        // A TID of 0 or below skips the card-table lookup altogether.
        int    favoriteCardTID = data.QueryInt(GameTools.ToName(DisplayType.FavouriteCardTID_I));
        TD_CardsData tmpFavoriteCard = (favoriteCardTID > 0) ? TD_CardsDataManage.Instance.GetTD_CardsData(favoriteCardTID) : null;
        // The localized card name is shown when the lookup found a card. Otherwise the localized
        // "none" text is shown, which covers both a non-positive TID and an unknown one.
        this._favoriteCardLabel.text = (tmpFavoriteCard != null)
            ? GameTools.ToLanguage(tmpFavoriteCard.Name)
            : LocalizationManager.PlayerProfile_NONE;
    }
}
