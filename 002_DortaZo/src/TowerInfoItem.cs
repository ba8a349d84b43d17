/*
 * Renders one tower stat line: the icon, title and value, plus a bonus label. The bonus label is
 * left blank for "0", "0.0", null or an empty string. Any other bonus is shown green with a "+"
 * when it is positive and red as given otherwise.
 */
using UnityEngine;

/// <summary>
/// Class: TowerInfoItem
/// 
/// Created: 2016/11/3 17:21
/// 
/// Description:Tower信息模板
/// </summary>
public class TowerInfoItem : MonoBehaviour
{
    [SerializeField] private UISprite _iconSprite;

    [SerializeField] private UILabel _titleLabel;

    [SerializeField] private UILabel _valueLabel;

    [SerializeField] private UILabel _addValueLabel;

    public void SetInfo(ICardInfo info)
    {
        this._iconSprite.spriteName = info.Icon;
        this._titleLabel.text       = info.Info;
        this._valueLabel.text       = info.Value;
        // Only these exact strings count as no bonus. Something like "0.00" is parsed and shown in
        // red.
        if (info.AddValue == "0" || info.AddValue == string.Empty || info.AddValue == null || info.AddValue == string.Empty || info.AddValue == "0.0")
        {
            this._addValueLabel.text = string.Empty;
        }
        else
        {
            // Parsed with the invariant culture, so "1.5" reads the same in every locale. A
            // non-numeric string makes float.Parse throw.
            float addValue = float.Parse(info.AddValue, System.Globalization.CultureInfo.InvariantCulture);
            bool isIncrease = addValue > 0f;
            // Example: "1.5" shows "+1.5" in green, and "-2" shows "-2" in red.
            this._addValueLabel.text = !isIncrease ? info.AddValue : ("+" + info.AddValue);
            this._addValueLabel.color = !isIncrease ? Color.red : Color.green;
        }
    }
}
