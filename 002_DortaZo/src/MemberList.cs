/*
 * Builds the guild member list through a lazily created UIList cloned from the template row, and
 * opens a player's profile when a row is clicked.
 */
using UnityEngine;
using System.Collections.Generic;

public class MemberList : MonoBehaviour {
    [SerializeField]
    private MemberItem _memberTemplate;
    UIList<MemberItem, ObjectData> _slots;
    UIList<MemberItem, ObjectData> Slots
    {
        get
        {
            // Created on first access from the template, under the template's parent.
            if (_slots == null)
            {
                _slots = new UIList<MemberItem, ObjectData>(_memberTemplate, _memberTemplate.transform.parent, 1, 0f, 70f, 0);
            }
            return _slots;
        }
    }

    public void SetInfo(List<ObjectData> memberDataList)
    {
        Slots.SetInfo(memberDataList, HandleUIListSetInfo);
    }

    void HandleUIListSetInfo(MemberItem slotItem, ObjectData data, int index)
    {
        // UIList indexes are zero-based, so the first row gets rank 1.
        slotItem.SetInfo(data, index + 1);

        DebugXL.Log(index + " || PID =  || " + data.QueryInt(GameTools.ToName(DisplayType.MemberLV)));
        UIEventListener.Get(slotItem.gameObject).onClick = delegate
        {
            DebugXL.Log(" on click " + index + " || PID = " + slotItem.playerID + " || " + data.QueryInt(GameTools.ToName(DisplayType.PID)));
            // The clicked row's playerID is stored in GuildManager before the profile board is
            // opened with it.
            GuildManager.Instance.selectedPlayerID = slotItem.playerID;
            PlayerProfileBoard.Show(GuildManager.Instance.selectedPlayerID);
           
        };
    }

    public void Clear()
    {
        // Uses _slots directly, so the list must already have been created through Slots, as
        // SetInfo does.
        _slots.Clear();
    }
}
