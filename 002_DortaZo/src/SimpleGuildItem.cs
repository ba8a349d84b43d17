/*
 * Shows a guild entry by handing its ObjectData to the SlotBase; the other serialized fields are
 * not set here.
 */
using UnityEngine;

public class SimpleGuildItem : MonoBehaviour
{

    [SerializeField]
    UISprite sp_emblem;
    [SerializeField]
    UILabel lb_name;
    [SerializeField]
    UILabel lb_members;
    [SerializeField]
    UILabel lb_trophy;

    [SerializeField]
    SlotBase sb;

    public void SetInfo(ObjectData info)
    {
        sb.SetInfo(info);
    }

}
