/*
 * Fills one row of the current player ranking: rank badge and background, name, guild name or a
 * no-guild text, localized level, trophies and icon. It also marks the local player's own row and
 * shows an arrow with the number of places gained or lost. RankingBoard reuses rows while
 * scrolling, so SetInfo rewrites every field and replaces the click handler that opens the
 * player's profile.
 */
using UnityEngine;

public class PlayerRankingItem : MonoBehaviour
{
    [SerializeField] private UILabel[] _rankingLabel;
    [SerializeField] private UILabel _playerNameLabel;
    [SerializeField] private UILabel _unionNameLabel;
    [SerializeField] private UILabel _levelLabel;
    [SerializeField] private UILabel _cupLabel;
    [SerializeField] private UILabel _changeRankLabel;
    [SerializeField] private UISprite _rankingStateSprite;
    [SerializeField] private UISprite _playerIconSprite;
    [SerializeField] private GameObject[] _background;

    [SerializeField] private GameObject _mySprite;

    public void SetInfo(RankPlayerInfo data, int ranking)
    {
        SetBtnEvent(int.Parse(data.PlayerID));
        SetBackground(ranking);
        SetRankingLabel(ranking);
        _playerNameLabel.text = data.PlayerName;
        // A null or empty FamilyName shows the LocalizationManager.No_Guild text instead of a
        // blank label.
        _unionNameLabel.text = !string.IsNullOrEmpty(data.FamilyName)? data.FamilyName: LocalizationManager.No_Guild;
        _levelLabel.text = GameTools.ToLanguage("Text_Level") + data.PlayerLevel.ToString();
        _cupLabel.text = data.TrophyNum.ToString();
        _playerIconSprite.spriteName = data.PlayerIconName;
        // PlayerID is stored as a string, so the local player's ID is converted before comparing.
        _mySprite.SetActive(data.PlayerID.Equals(SingletonMonoBehaviour<GameMgr>.Instance.PlayerID.ToString()));

        // data.ID is the zero-based position, so the change is the last rank minus (ID + 1). Last
        // 3 and ID 5 (position 6) gives -3, shown red as "3". A LastRanking of 0 or below hides
        // the label and clears the arrow sprite.
        int deltaRanking = data.LastRanking > 0 ? data.LastRanking - (data.ID + 1) : 0;
        _changeRankLabel.text = Mathf.Abs(deltaRanking).ToString();
        _changeRankLabel.gameObject.SetActive(true);
        if (deltaRanking > 0)
        {
            _changeRankLabel.color = Color.green;
            _rankingStateSprite.spriteName = "Main_jiantou_003";
        }
        else if (deltaRanking < 0)
        {
            _changeRankLabel.color = Color.red;
            _rankingStateSprite.spriteName = "Main_jiantou_005";
        }
        else
        {
            _changeRankLabel.gameObject.SetActive(false);
            _rankingStateSprite.spriteName = string.Empty;
        }
    }

    private void SetBackground(int ranking)
    {
        for (int i = 0, length = _background.Length; i < length; i++)
        {
            // Ranks 1 to length-1 each get their own background, and any rank at or beyond the
            // array length shares the last one.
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
        // Using = rather than += keeps a single handler on a reused row, pointing at its current
        // player.
        UIEventListener.Get(gameObject).onClick = delegate
        {
            PlayerProfileBoard.Show(pid);
        };
    }
}
