/*
 * Fills a row of last season's player ranking: rank badge and background by position, name and
 * trophies, plus guild name and level when those labels exist. Clicking the row opens that
 * player's profile. The null checks let prefabs that lack the guild or level label use the same
 * component.
 */
using UnityEngine;

public class LastPlayerRankingItem : MonoBehaviour
{
    [SerializeField] private UILabel[] _rankingLabel;
    [SerializeField] private GameObject[] _background;
    [SerializeField] private UILabel _playerNameLabel;
    [SerializeField] private UILabel _unionNameLabel;
    [SerializeField] private UILabel _levelLabel;
    [SerializeField] private UILabel _cupLabel;

    public void SetInfo(RankLastPlayerInfo data, int ranking)
    {
        // PlayerID must parse as an int; the parsed value is captured by the click handler.
        SetBtnEvent(int.Parse(data.PlayerID));
        SetBackground(ranking);
        SetRankingLabel(ranking);
        _playerNameLabel.text = data.PlayerName;
        _cupLabel.text = data.TrophyNum.ToString();
        if (null != _unionNameLabel)
        {
            _unionNameLabel.text = data.FamilyName;
        }
        if (null != _levelLabel)
        {
            // The level text is the localized Text_Level string followed directly by the number,
            // with no separator added here.
            _levelLabel.text = GameTools.ToLanguage("Text_Level") + data.PlayerLevel.ToString();
        }
    }

    private void SetBackground(int ranking)
    {
        for (int i = 0, length = _background.Length; i < length; i++)
        {
            // Slot i is rank i+1, and the last slot covers every rank at or beyond the array
            // length.
            _background[i].SetActive(ranking == (i + 1) || (ranking >= length && i == length - 1));
        }
    }

    private void SetRankingLabel(int ranking)
    {
        for (int i = 0, length = _rankingLabel.Length; i < length; i++)
        {
            if (ranking == (i + 1) || (ranking >= length && i == length - 1))
            {
                _rankingLabel[i].gameObject.SetActive(true);
                _rankingLabel[i].text = ranking.ToString();
            }
            else
            {
                _rankingLabel[i].gameObject.SetActive(false);
            }
        }
    }

    private void SetBtnEvent(int pid)
    {
        UIEventListener.Get(gameObject).onClick = delegate
        {
            PlayerProfileBoard.Show(pid);
        };
    }
}
