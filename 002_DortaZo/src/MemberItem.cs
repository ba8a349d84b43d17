/*
 * Fills one guild member row: SlotBase shows the member, the label shows the rank, and the local
 * player's row gets the highlight and a rank colour for the top three.
 */
using UnityEngine;
using DortaZo;

public class MemberItem : MonoBehaviour
{
    GuildMemberInfo member;

    [SerializeField] SlotBase sb;
    [SerializeField] UILabel lb_order;
    [SerializeField] UISprite bg_order;

    [SerializeField] Color order1;
    [SerializeField] Color order2;
    [SerializeField] Color order3;

    [SerializeField] GameObject highlight;

    [HideInInspector]
    public int playerID;

    public void SetInfo(ObjectData member, int order)
    {
        playerID = member.QueryInt(GameTools.ToName(DisplayType.PID));
        sb.SetInfo(member);
        lb_order.text = order + string.Empty;

        // The highlight is moved under this row's transform so that it appears on the local
        // player's entry.
        if (playerID == GameMgr.Instance.PlayerID)
        {
            highlight.SetActive(true);
            highlight.transform.parent = transform;
        }
        else
        {
            highlight.SetActive(false);
        }

        // Only ranks 1 to 3 set a colour; rank 4 and beyond leave bg_order with whatever colour it
        // already had.
        if (order == 1)
        {
            bg_order.color = order1;
        }
        else if (order == 2)
        {
            bg_order.color = order2;
        }
        else if (order == 3)
        {
            bg_order.color = order3;
        }

    }

}
