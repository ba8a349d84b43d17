/*
 * Renders one donation log line: an icon for its log type and an NGUI-markup sentence with the
 * other player's name, the card name in its rarity colour, the donated count and the current/max
 * progress.
 */
using UnityEngine;

public class LogContentLabelItem : MonoBehaviour
{
    [SerializeField]
    private UILabel _contentLabel;
    [SerializeField]
    private GameObject _requireIcon;
    [SerializeField]
    private GameObject _donateIcon;

    public float AllHeight
    {
        get
        {
            // The row's height is its label's height, which CardAllItemLogItem uses for stacking.
            return _contentLabel.height;
        }
    }

    public void SetInfo(DonateCardLogData data)
    {
        _requireIcon.SetActive(data.LogType == CardLogType.Require);
        _donateIcon.SetActive(data.LogType == CardLogType.Donate);
        _contentLabel.text = GetContentStr(data);
    }

    private string GetContentStr(DonateCardLogData data)
    {
        // These fallback values stay in place when the log has no CardData.
        string serialColor = "00000000";
        string cardName = string.Empty;
        if (data.CardData != null)
        {
            serialColor = NGUIText.EncodeColor(TD_CommonConfigDataManage.Instance.GetRarityColor(data.CardData.TRarity));
            cardName = data.CardData.TCardName;
        }
        string str = string.Empty;
        // Require lines use PlayerName, and Donate lines use TargetPlayerName. Any other log type
        // returns an empty string.
        switch (data.LogType)
        {
            case CardLogType.Require:
                str = string.Format("{0} 向 [1D00FFFF]你[-] 捐赠了 [{1}]{2}[-] x{3} ({4}/{5})", data.PlayerName, serialColor, cardName, data.DonateNum, data.CurrentNum, data.MaxNum);
                break;
            case CardLogType.Donate:
                str = string.Format("[1D00FFFF]你[-] 向 {0} 捐赠了 [{1}]{2}[-] x{3} ({4}/{5})", data.TargetPlayerName, serialColor, cardName, data.DonateNum, data.CurrentNum, data.MaxNum);
                break;
        }
        return str;
    }
}
