/*
 * Shows one card's icon, rarity frame and level, and sets what a click on the item does. Null data
 * resets ID to 0. When arenaLimit is set and the card's TRarity is 3 or more, the icon becomes a
 * placeholder and a click shows a tip with the card's AreaUnlock instead of opening card info.
 */
using UnityEngine;

public class ActivityLogCardItem : MonoBehaviour
{
	public int ID
	{
		get;
		private set;
	}

    [SerializeField] private UISprite sp_rarity;
    [SerializeField] private UISprite _iconSprite;
    [SerializeField] private UILabel _levelLab;
    [SerializeField] private GameObject btn_Info;
    /// <summary>
    /// Holds the card from the latest non-null SetInfo call; the info click handler reads TID from
    /// it.
    /// </summary>
    private CardData cd = null;
    
    public void SetInfo(CardData cardData,bool arenaLimit = false)
	{
		if (cardData == null)
		{
			ID = 0;
			SetAllLabelAndSpriteActive(false);
		}
		else
		{
            cd = cardData;
			SetAllLabelAndSpriteActive(true);
			ID = cardData.ID;
			if (_iconSprite != null)
			{
				_iconSprite.spriteName = ((cardData.TRarity >= 3 && arenaLimit == true) ? "UI_card_no" : cardData.TIcon);
			}
			if (sp_rarity != null)
			{
				sp_rarity.spriteName = GameTools.GetRarityName(cardData.TRarity);
			}
            if (_levelLab != null)
            {
                _levelLab.text = string.Format("lvl.{0}", cardData.Level);
            }
            if (btn_Info != null)
            { 
                // The click handler is bound on the item's own GameObject; btn_Info only decides
                // whether any handler is bound. Example: TRarity 4 with arenaLimit true shows the
                // tip, and TRarity 2 opens CardInfoBoard.
                if (cardData.TRarity >= 3 && arenaLimit == true)
                {
                    UIEventListener.Get(gameObject).onClick = ((GameObject go) =>
                        {
                            MessageTips.Show(string.Format(GameTools.ToLanguage("Tips_CardNotFound"),cardData.TdCardData.AreaUnlock));
                        });
                }
                else
                {
                    UIEventListener.Get(gameObject).onClick = ((GameObject go) =>
                        {
                            CardInfoBoard.Show(cd.TID);
                        });
                }
      
           }
        }
	}

	private void SetAllLabelAndSpriteActive(bool isActive)
	{
	}
}
