/*
 * Shows a card's rarity name, localized and wrapped in NGUI colour markup.
 */
using UnityEngine;
/// <summary>
/// 文本 品质
/// </summary>
public class Slot_Label_Card_Quality : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        int level = data.QueryInt(DisplayType.Level_I.ToName());
        int quality = data.QueryInt(DisplayType.Quality_I.ToName());

        // The rarity row is chosen by both level and quality; the colour depends on quality alone.
        TD_RarityData td_Rarity = TD_RarityDataManage.Instance.GetTD_RarityData(level, quality);

        Color qualityColor = TD_CommonConfigDataManage.Instance.GetRarityColor(quality);

        Value = NGUIText.EncodeColor(td_Rarity.RName.ToLanguage(), qualityColor);
    }
}
