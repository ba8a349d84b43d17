/*
 * Fills an entry for a card the player does not own. It compares the player's arena with the
 * card's unlock arena and shows either a locked state or a not-found state. SetInfo first resets
 * both labels and reads the arena. It then sets the labels and the click handler, and both of
 * these reuse that stored arena value.
 */
using UnityEngine;

public partial class NotHasCardsItem : MonoBehaviour
{
    /// <summary>
    /// Snapshot taken in Init; the click handler compares against this value, not a fresh query.
    /// </summary>
    private int _playerArena;

    public void SetInfo(CardData cardData)
    {
        Init();
        if (cardData == null)
        {
            Debug.LogError("[Error]NotHasCardsItem::SetInfo. Card data is null!");
            return;
        }

        SetLabel(cardData);
        SetBtnEvent(cardData);
    }

    private void Init()
    {
        // Both labels are hidden first, and SetLabel re-shows exactly one of them; on null card
        // data both stay hidden.
        _arenaLabel.gameObject.SetActive(false);
        _notFoundLabel.gameObject.SetActive(false);
        _playerArena = GameMgr.Instance.QueryInt(DataType.Arena_I);
    }

    private void SetLabel(CardData cardData)
    {
        // With player arena 3 and unlock arena 5 the card is locked; at arena 5 or above it shows
        // as not found.
        if (_playerArena < cardData.TAreaUnlock)
        {
            // Locked epic or legendary cards show a placeholder icon instead of their own.
            _iconSprite.spriteName = cardData.TRarity >= (int)RarityType.Epic ? "UI_card_no" : cardData.TIcon;
            _arenaLabel.gameObject.SetActive(true);
            _arenaLabel.text = string.Format(GameTools.ToLanguage("GENERAL_ARENA_LV"), cardData.TAreaUnlock);
        }
        else
        {
            _iconSprite.spriteName = cardData.TIcon;
            _notFoundLabel.gameObject.SetActive(true);
        }
    }

    private void SetBtnEvent(CardData cardData)
    {
        // Assigning onClick replaces any earlier handler, so repeated SetInfo calls leave only the
        // latest card bound.
        UIEventListener.Get(gameObject).onClick = (go) =>
            {
                if (_playerArena < cardData.TAreaUnlock)
                {
                    MessageTips.Show(string.Format(GameTools.ToLanguage("Tips_CardNotFound"), cardData.TAreaUnlock));
                }
                else
                {
                    CardInfoBoard.Show(cardData.TID);
                }
            };
    }
}
