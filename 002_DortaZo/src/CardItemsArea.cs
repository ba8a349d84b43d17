/*
 * Card bar showing the slot items and a preview of the next card. CardGoOnEvent queues a slot and
 * refreshes the preview. Queued slots are revealed by one coroutine that plays a sound and then
 * waits about 0.2 seconds before the next, and isNexting keeps a second coroutine from starting
 * while one runs. Other handlers restyle slots for selection and weather or update the next-card
 * countdown.
 */
using DortaZo;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 卡牌栏区域
/// </summary>
public class CardItemsArea : MonoBehaviour
{
    /// <summary> 卡片槽数组 </summary>
    [SerializeField]
    private BattleCardItem[] _cardSlot;

    /// <summary> 下一张卡牌的倒数时间 </summary>
    [SerializeField]
    private UILabel _nextCountDownLabel;

    /// <summary> 下一张卡牌的头像 </summary>
    [SerializeField]
    private UISprite _nextIcon;

    /// <summary> 下一张卡牌是否是镜像卡 </summary>
    [SerializeField]
    private UISprite _nextmirroringMask;

    /// <summary> 下一张卡牌的状态条 </summary>
    [SerializeField]
    private UISprite _nextCountDown;

    /// <summary> 下一张卡牌的费用 </summary>
    [SerializeField]
    private UILabel _nextCostLbl;

    /// <summary> 下一张卡牌的姓名 </summary>
    [SerializeField]
    private UILabel _nextNameLbl;

    /// <summary> 卡牌触发标记，防止卡牌触发倒下有间隔 </summary>
    private bool isNexting;

    /// <summary> 卡牌触发请求列表 </summary>
    private List<int> _goOnCardIDs = new List<int>();

    /// <summary>
    /// 卡牌行动（重新设置下一张卡牌信息）
    /// </summary>
    public void CardGoOnEvent(int slotIndex)
    {
        CardGoOn(slotIndex);
        SetNextCardInfo();
    }

    /// <summary>
    /// 卡牌重置（清空一个卡槽）
    /// </summary>
    public void RestoreCardEvent(int index)
    {
        // Negative indexes are ignored; SetInfo with false resets the slot, while CardGoOnList
        // calls it with true.
        if (index >= 0)
        {
            _cardSlot[index].SetInfo(index, false);
        }
    }

    /// <summary>
    /// 设置卡牌状态信息（卡牌栏处卡牌可选择状态变更）
    /// </summary>
    public void SetSelectCardInfo(int costEneray)
    {
        // Each slot's selectable state comes from BattleCardDataManager.IsSelect for that slot
        // index.
        for (int i = 0; i < _cardSlot.Length; ++i)
        {
            _cardSlot[i].Select(SingletonMonoBehaviour<BattleCardDataManager>.Instance.IsSelect(i));
        }
    }

    public void SetCardWeather(EventObjCastTypeName type, string spriteName)
    {
        for (int i = 0; i < _cardSlot.Length; ++i)
        {
            _cardSlot[i].SetWeather(type, spriteName);
        }
    }
    /// <summary>
    /// 设置下张卡牌的信息
    /// </summary>
    private void SetNextCardInfo()
    {
        TD_CardsData cardData;
        // Returns whether the next card is a mirror card and gives its data through the out
        // parameter.
        bool isMirroring = SingletonMonoBehaviour<BattleCardDataManager>.Instance.GetNextCardData(out cardData, true);
        _nextmirroringMask.gameObject.SetActive(isMirroring);
        // If no next card comes back, only the mirror mask changes and the rest of the preview
        // keeps its previous values.
        if (cardData != null)
        {
            _nextIcon.spriteName = cardData.Icon;
            _nextCountDown.fillAmount = 0;
            _nextCountDownLabel.text = string.Empty;
            int cost = BattleCardDataManager.GetCardCost(isMirroring, cardData);
            // A cost of zero or less is shown as "?".
            _nextCostLbl.text = cost > 0 ? cost.ToString() : "?";
            _nextNameLbl.text = GameTools.ToLanguage(cardData.Name);
            _nextNameLbl.color = Color.green;
        }
    }

    /// <summary>
    /// 刷新卡牌的倒数计时
    /// </summary>
    public void RefreshCountDown(int second, float value)
    {
        // With second at 3 the label shows "3" plus the localized seconds suffix; zero or less
        // clears it.
        _nextCountDownLabel.text = second > 0 ? second + LocalizationManager.GENERAL_BTN_SEC : string.Empty;
        _nextCountDown.fillAmount = value;
    }

    /// <summary>
    /// 卡牌行动
    /// </summary>
    private void CardGoOn(int slotIndex)
    {
        // Out-of-range slots are dropped before queueing, so CardGoOnList indexes only valid
        // slots.
        if (slotIndex < 0 || slotIndex >= _cardSlot.Length)
        {
            return;
        }
        // A slot already in the queue is not added again, so two requests for it before it is
        // processed reveal it once.
        if (!_goOnCardIDs.Contains(slotIndex))
        {
            _goOnCardIDs.Add(slotIndex);
        }
        // When a run is already going, its while loop checks Count again and picks up the new
        // entry.
        if (!isNexting)
        {
            StartCoroutine("CardGoOnList");
        }
    }

    private IEnumerator CardGoOnList()
    {
        isNexting = true;
        while (_goOnCardIDs.Count > 0)
        {
            GameTools.PlayCommonConfigSound("Sound_UI_Battle_CardReachingSlot");
            // The head of the queue is removed only after its wait, so a repeat request for that
            // slot during the animation is dropped by the Contains check.
            int index = _goOnCardIDs[0];
            _cardSlot[index].SetInfo(index, true);
            // Each slot takes 0.2 seconds plus one extra frame, so three queued slots take about
            // 0.6 seconds.
            float time = 0, playTime = 0.2f;
            while (time < playTime)
            {
                time += Time.deltaTime;
                yield return 0;
            }
            yield return 0;
            _goOnCardIDs.RemoveAt(0);
        }
        isNexting = false;
        yield return 0;
    }
}
