/*
 * Plays the sound with the given ID except while the battle state is Start.
 */
using UnityEngine;

public class BattlePlaySound : MonoBehaviour {

    public void PlaySound(string sID)
    {
        if (BattleManager.Instance.State != BattleState.Start)
        {
            GameTools.PlaySound(sID, 1f, 1f);
        }
    }
}
