/*
 * Fills one row of the guild ranking list from a RankFamilyInfo. It picks the rank badge and
 * background for the row's position and shows the name, the member count against the configured
 * cap, trophies and icon. It marks the local player's own guild, shows the change in rank against
 * LastRanking, and makes the row start a guild search when clicked. RankingBoard calls SetInfo
 * each time its scrolling list reuses this row, so every field is rewritten on each call.
 */
using UnityEngine;

public class FamilyRankingItem : MonoBehaviour
{
    [SerializeField] private UILabel[] _rankingLabel;
    [SerializeField] private GameObject[] _background;
    [SerializeField] private UILabel _familyNameLabel;
    [SerializeField] private UILabel _familyNumLabel;
    [SerializeField] private UILabel _cupLabel;
    [SerializeField] private UILabel _changeRankLabel;
    [SerializeField] private UISprite _rankingStateSprite;
    [SerializeField] private UISprite _guildIconSprite;

    [SerializeField] private GameObject _mySprite;

    public void SetInfo(RankFamilyInfo data, int ranking)
    {
        SetBackground(ranking);
        SetRankingLabel(ranking);
        _familyNameLabel.text = data.FamilyName;
        // The member cap is read from the Guild_Max_Member config entry on every call and shown as
        // count/cap: 12 members with a cap of 30 gives "12/30".
        string maxGuildNum = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Max_Member").Value;
        _familyNumLabel.text = string.Format("{0}/{1}",data.FamilyNum, maxGuildNum);
        _cupLabel.text = data.FamilyTrophy.ToString();
        _guildIconSprite.spriteName = data.GuildIconName;
        // Only the local player's guild is highlighted; the stored guild ID is an int, so it is
        // converted to a string before comparing with FamilyID.
        _mySprite.SetActive(data.FamilyID.Equals(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildID_I).ToString()));

        // Rank change is the last ranking minus the current one-based position from the data's ID;
        // a positive value means the guild moved up. Example: last 7, ID 2 (position 3) gives +4,
        // shown green as "4". A LastRanking of 0 or below means no previous rank, which counts as no
        // change.
        int deltaRanking = data.LastRanking > 0 ? data.LastRanking - (data.ID + 1) : 0;
        _changeRankLabel.text=Mathf.Abs(deltaRanking).ToString();
        _changeRankLabel.gameObject.SetActive(true);
        if(deltaRanking>0)
        {
            _changeRankLabel.color = Color.green;
            _rankingStateSprite.spriteName = "Main_jiantou_003";
        }
        else if(deltaRanking<0)
        {
            _changeRankLabel.color = Color.red;
	        _rankingStateSprite.spriteName = "Main_jiantou_005";
        }
        else
        {
            _changeRankLabel.gameObject.SetActive(false);
            _rankingStateSprite.spriteName = string.Empty;
        }
        // FamilyID must be a decimal integer string, because int.Parse throws otherwise.
        SetClickEvnet(int.Parse(data.FamilyID));
    }

    private void SetBackground(int ranking)
    {
        for (int i = 0, length = _background.Length; i < length; i++)
        {
            // Slot i stands for rank i+1, and the last slot also covers every rank at or past the
            // array length. With 4 backgrounds, rank 2 shows index 1, ranks 4 and 11 both show
            // index 3, and rank 0 shows none.
            _background[i].SetActive(ranking == (i + 1) || (ranking >= length && i == length - 1));
        }
    }

    private void SetRankingLabel(int ranking)
    {
        for (int i = 0, length = _rankingLabel.Length; i < length; i++)
        {
            // The slot is chosen the same way as in SetBackground, and the chosen label shows the
            // number itself, so with 4 labels the last one reads "11" for rank 11.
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

    private void SetClickEvnet(int id)
    {
        // Assigning onClick with = replaces the handler from the row's previous data, so a reused
        // row only searches for the guild it currently shows.
        UIEventListener.Get(gameObject).onClick = delegate
        {
            HttpProtocol.C2SGuildIDSearch(id);
        };
    }
}
