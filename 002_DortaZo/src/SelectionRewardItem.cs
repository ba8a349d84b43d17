/*
 * Shows one reward choice in a slot, with a separate info button that opens a card detail board.
 */
using UnityEngine;

public class SelectionRewardItem : MonoBehaviour
{
    [SerializeField]
    private SlotBase _slot;
    [SerializeField]
    private GameObject _infoBtn;

    public void SetInfo(ObjectData data)
    {
        _slot.SetInfo(data);
        SetBtnEvent(data);
    }

    private void SetBtnEvent(ObjectData data)
    {
        UIEventListener.Get(_infoBtn).onClick = delegate
        {
             // The card is looked up by the object's ID and its TID display value, then shown at
             // Vector3.zero.
             var cardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(data.ID, data.QueryInt(GameTools.ToName(DisplayType.TID)));
             CardInfoBoard.Show(cardData, Vector3.zero, false, false, false);
        };
    }

}
