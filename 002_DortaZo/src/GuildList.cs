/*
 * Builds the list of guild rows from a list of guild records, with one slot per record cloned from
 * a template. Tapping a row sends a search request for that row's guild id.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildList : MonoBehaviour {

    [SerializeField]
    private SlotBase _guildTemplate;
    private UIList<SlotBase, ObjectData> _slots;
    private UIList<SlotBase, ObjectData> Slots
    {
        get
        {
            if (_slots == null)
            {
                // The list is created on first access under the template's parent.
                _slots = new UIList<SlotBase, ObjectData>(_guildTemplate, _guildTemplate.transform.parent, 1, 0, 70);
            }

            return _slots;
        }
    }

    public void SetInfo(List<ObjectData> guildDataList)
    {
        // Rows are filled only while the list is empty, so later calls with a new list change
        // nothing.
        if(Slots.Count == 0)
            Slots.SetInfo(guildDataList, (SlotBase slotItem, ObjectData data, int index) =>
            {
                slotItem.SetInfo(data);
                UIEventListener.Get(slotItem.gameObject).onClick = (GameObject go) =>
                {
                    Debug.Log(" on click " + index);
                    // The guild id is read when the row is tapped.
                    HttpProtocol.C2SGuildIDSearch(data.QueryInt(GameTools.ToName(DisplayType.GuildID)));
                };
            });
    }
}
