/*
 * Abstract MonoBehaviour base declaring a SetInfo(RankPlayerInfo, int) contract for ranking rows.
 */
using UnityEngine;

public abstract class RankingItemBase : MonoBehaviour
{
    public abstract void SetInfo(RankPlayerInfo data, int ranking);
}
