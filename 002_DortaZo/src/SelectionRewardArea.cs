/*
 * Shows a grid of reward choices built from a template and lets the player pick one. The pick is
 * reported to SelectRewardMgr, and the whole area then hides itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectionRewardArea : MonoBehaviour
{
    [SerializeField] private int _selectItemWidth;
    [SerializeField] private int _selectItemHeight;
    [SerializeField] private int _selectItemMaxPerLine = 3;
    [SerializeField] private SelectionRewardItem _selectionItemTemplate;

    private UIList<SelectionRewardItem, ObjectData> _selectionItem;
    private UIList<SelectionRewardItem, ObjectData> SelectionItemList
    {
        get
        {
            // The list is built on first use from the serialized template, per-line count and cell
            // size. Those fields must be set before the first SetInfo, because later changes are
            // not picked up.
            return _selectionItem ??
                   (_selectionItem = new UIList<SelectionRewardItem, ObjectData>(_selectionItemTemplate, _selectItemMaxPerLine,
                       _selectItemWidth, _selectItemHeight));
        }
    }

    public void SetInfo(List<ObjectData> dataList)
    {
        gameObject.SetActive(true);
        // The callback runs once per data entry, filling that entry's slot and giving it a pick
        // handler.
        SelectionItemList.SetInfo(dataList, delegate(SelectionRewardItem slot, ObjectData data, int index)
        {
            slot.SetInfo(data);
            UIEventListener.Get(slot.gameObject).onClick = delegate
            {
                Singleton<SelectRewardMgr>.Instance.OnClickSelectItem(data);
                // gameObject here is the area, not the slot, so choosing any option hides every
                // option.
                gameObject.SetActive(false);
            };

        });
    }
}
