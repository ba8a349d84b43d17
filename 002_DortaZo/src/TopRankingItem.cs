/*
 * Shows the top entries of last season's ranking above the player list, resizing its background to
 * fit the data.
 */
using System.Collections.Generic;
using UnityEngine;

public class TopRankingItem : MonoBehaviour
{
    [SerializeField] private LastPlayerRankingItem[] _topItems;
    [SerializeField] private UISprite _background;
    [SerializeField] private GameObject _checkLastRankingBtn;
    [SerializeField] private GameObject _topRangkingItemRoot;

    public void SetInfo(List<RankLastPlayerInfo> list)
    {
        // An empty list shrinks the background to 100, hides the button and the entries, and
        // returns; otherwise the height is set to 222.
        if (list.Count <= 0)
        {
            _background.height = 100;
            _checkLastRankingBtn.SetActive(false);
            _topRangkingItemRoot.SetActive(false);
            return;
        }
        _checkLastRankingBtn.SetActive(true);
        _topRangkingItemRoot.SetActive(true);
        _background.height = 222;

        for (int i = 0, length = _topItems.Length; i < length; i++)
        {
            // Entries fill in list order with rank i+1. With 3 slots and 2 entries, the third slot
            // is hidden; entries beyond the slot count are not shown.
            if (i < list.Count)
            {
                _topItems[i].gameObject.SetActive(true);
                _topItems[i].SetInfo(list[i], i + 1);
            }
            else
            {
                _topItems[i].gameObject.SetActive(false);
            }
        }
    }
}
