/*
 * Relays each OnChestOpen call as a broadcast of the OnChestOpen message.
 */
using UnityEngine;

public class Model3DItemAnimationEvent : MonoBehaviour
{
    public void OnChestOpen()
    {
        Summoner.Messenger.Broadcast(MsgName.OnChestOpen.ToName());
    }
}
