/*
 * Drives a popup bound to a chosen card slot: it shows the card, its properties, the button texts
 * and the upgrade cost, and routes clicks to the card board manager. SetSelectBtnInfo binds it to
 * a slot transform. LateUpdate then keeps the popup at that slot each frame and deactivates it
 * while no slot is bound.
 */
using UnityEngine;

public partial class SelectCardBtn : MonoBehaviour
{
    /// <summary>
    /// Created on first access and reused by every later call.
    /// </summary>
    private UIList<CardPropItem, string> CardPropItemList { get { return _cardPropItemList ?? (_cardPropItemList = new UIList<CardPropItem, string>(_cardPropItemTemplate, 10, _width, 0, 0)); } }
    private UIList<CardPropItem, string> _cardPropItemList = null;

    private Transform _selectBtnParent = null;

    public LobbyCardBoardManager Manager
    {
        get
        {
            return Singleton<LobbyCardBoardManager>.Instance;
        }
    }

    public void SetSelectBtnInfo(Transform slotTransform, int cardID, bool isUp)
    {
        _upBtn.transform.localScale = Vector3.one;
        _downBtn.transform.localScale = Vector3.one;
        // Set before the card lookup, so even an unknown card ID leaves the popup following the
        // slot.
        _selectBtnParent = slotTransform;
        var cardData = GameMgr.Instance.GetCardData(cardID);
        if (cardData == null)
        {
            Debug.LogError("[Error]CardsArea::SetSelectBtnInfo. cardData is not exist CardID = " + cardID);
            return;
        }

        SetPropItemList(cardData.TdCardData);
        var slotData = new ObjectData();
        var isNew = cardData.IsNew ? 1 : 0;
        Formatfactory.RefreshCardData(slotData, cardData.TID, cardData.Number, isNew);
        _slot.SetInfo(slotData);
        _downBtn.gameObject.SetActive(!isUp);
        string infoStr;
        string moneyStr;
        // When this returns true, the upgrade and money labels show and the info label hides; both
        // text labels receive the same infoStr.
        var isHide = Manager.GetUpBtenName(cardID, out infoStr, out moneyStr);
        _infoLabel.gameObject.SetActive(!isHide);
        _upgradeLabel.gameObject.SetActive(isHide);
        _moneyLabel.gameObject.SetActive(isHide);
        _infoLabel.text = infoStr;
        _upgradeLabel.text = infoStr;
        _moneyLabel.text = moneyStr;
        // moneyStr must parse as an integer or this throws; a cost of 100 with 80 gold turns red,
        // while 100 gold stays white.
        _moneyLabel.color = int.Parse(moneyStr) <= GameMgr.Instance.QueryInt(DataType.Gold_I) ? Color.white : Color.red;
        _downBtn.text = Manager.GetDownBtenName();
        // The taller background is used when the down button is shown.
        _background.height = isUp ? 416 : 495;
        // Each call replaces the three click handlers, so only the current card ID is sent to the
        // manager.
        UIEventListener.Get(_upBtn).onClick = (go) =>
            {
                Manager.OnClickUpBtn(cardID, _slot.transform.position);
            };
        UIEventListener.Get(_downBtn.gameObject).onClick = (go) =>
            {
                Manager.OnClickDownBtn(cardID);
            };
        UIEventListener.Get(_background.gameObject).onClick = (go) =>
            {
                Manager.CancelSelect();
            };

        SetMoneyLabelPosition();
    }

    private void SetPropItemList(TD_CardsData tdCardData)
    {
        CardPropItemList.SetInfo(tdCardData.CardPropIconList, (slot, data, index) =>
            {
                slot.SetInfo(data);
            });
    }

    private void SetMoneyLabelPosition()
    {
        var t = _moneyLabel.transform.localPosition;
        // Shifts the label left by half the icon width: a 40-wide icon gives x = -20, and integer
        // division drops the half of an odd width.
        t.x = -(_moneyIcon.width / 2);
        _moneyLabel.transform.localPosition = t;
    }

    private void LateUpdate()
    {
        if (null != _selectBtnParent)
        {
            transform.position = _selectBtnParent.position;
        }
        else
        {
            transform.gameObject.SetActive(false);
        }
    }
}
