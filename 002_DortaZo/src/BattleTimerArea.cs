/*
 * Draws the battle clock, a ten-second countdown digit, the phase multiplier and phase tip text,
 * reading all values from BattleCardDataManager. RefreshTimer is the entry point, choosing an
 * update by TimerType. Each animation runs as a coroutine started by name and is stopped before
 * restarting, so a repeat request cuts the previous one short. InitTime clears both text labels
 * before the first refresh.
 */
using DortaZo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleTimerArea : MonoBehaviour
{
    /// <summary> 计时的Label </summary>
    [SerializeField]
    private UILabel _timeLabel;
    /// <summary> 十秒倒计时的标签 </summary>
    [SerializeField]
    private UILabel _timeTenLabel;
    /// <summary> 当前牌局阶段变更的提示标签 </summary>
    [SerializeField]
    private UILabel _timeAreaChangeLabel;
    /// <summary> 当前牌局阶段的倍率标签 </summary>
    [SerializeField]
    private UILabel _multiplyingPower;

    public void InitTime()
    {
        _timeTenLabel.text = string.Empty;
        _timeAreaChangeLabel.text = string.Empty;
        Refresh();
        RefreshTime();
    }

    private void Refresh()
    {
        // Every phase other than normal shows "X2", including any phase that is neither normal nor
        // double.
        _multiplyingPower.text = SingletonMonoBehaviour<BattleCardDataManager>.Instance.TimeAreaType != GameTimePartType.GAME_TIMEPART_NORMAL ? "X2" : "X1";
    }

    private void RefreshTime()
    {
        // Zero or negative time hides the label's parent, which removes the whole clock group and
        // not just the text.
        if (SingletonMonoBehaviour<BattleCardDataManager>.Instance.Time <= 0)
        {
            _timeLabel.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            _timeLabel.transform.parent.gameObject.SetActive(true);
            _timeLabel.text = SingletonMonoBehaviour<BattleCardDataManager>.Instance.GetTimeStr();
        }
    }

    public void RefreshTimer(TimerType type)
    {
        // The three tip cases share one display path and differ only in which tip text they fetch;
        // types not listed do nothing.
        switch (type)
        {
            case TimerType.RefreshTime:
                RefreshTime();
                break;
            case TimerType.Tips_XX_Countdown:
                TimeAreaTypeChange(SingletonMonoBehaviour<BattleCardDataManager>.Instance.GetXXCountDownTips());
                break;
            case TimerType.RefreshTimeTen:
                RefreshTimeTen();
                break;
            case TimerType.Tips_TimeAreaTypeChange:
                TimeAreaTypeChange(SingletonMonoBehaviour<BattleCardDataManager>.Instance.GetTimeAreaInfo());
                break;
            case TimerType.Tips_12BattleEnd:
                TimeAreaTypeChange(SingletonMonoBehaviour<BattleCardDataManager>.Instance.GetTips12BattleEndStr());
                break;
        }
    }

    private void RefreshTimeTen()
    {
        StopCoroutine("TimerTen");
        StartCoroutine("TimerTen");
    }

    /// <summary>
    /// 改变时间区域提示,单句提示
    /// </summary>
    private void TimeAreaTypeChange(string tips)
    {
        List<string> temp = new List<string>();
        temp.Add(tips);
        TimeAreaTypeChange(temp);
    }

    /// <summary>
    /// 改变时间区域提示,多句提示
    /// </summary>
    private void TimeAreaTypeChange(List<string> tipsInfo)
    {
        // The multiplier is refreshed first, so a phase-change tip appears with the matching rate.
        Refresh();
        StopCoroutine("PlayTimeAreaText");
        StartCoroutine("PlayTimeAreaText", tipsInfo);
    }

    /// <summary>
    /// 回合时间区域的变更提示（播放2X时间区域开启）
    /// </summary>
    private IEnumerator PlayTimeAreaText(List<string> tipsInfo)
    {
        // Each tip shows at full opacity for 1 second and then fades over 0.5 seconds, so two tips
        // take about 3 seconds before the label clears.
        for (int i = 0; i < tipsInfo.Count; ++i)
        {
            _timeAreaChangeLabel.alpha = 1;
            _timeAreaChangeLabel.text = tipsInfo[i];
            float playTime = 1;
            float time = 0;
            while (time < playTime)
            {
                time += Time.deltaTime;
                yield return 0;
            }
            playTime = 0.5f;
            time = 0;
            while (time < playTime)
            {
                time += Time.deltaTime;
                _timeAreaChangeLabel.alpha = Mathf.Lerp(1f, 0, time / playTime);
                yield return 0;
            }
            yield return 0;
        }
        _timeAreaChangeLabel.text = string.Empty;
        yield return 0;
    }

    /// <summary>
    /// 十秒计时（播放数字变动效果）
    /// </summary>
    private IEnumerator TimerTen()
    {
        // Remaining time is truncated, so 9.7 shows "9"; zero or less skips the animation and just
        // clears the label.
        int timer = (int)SingletonMonoBehaviour<BattleCardDataManager>.Instance.Time;
        if (timer > 0)
        {
            _timeTenLabel.transform.localScale = Vector3.one;
            _timeTenLabel.text = timer.ToString();
            float playTime = 0.6f;
            float time = 0;
            while (time < playTime)
            {
                time += Time.deltaTime;
                yield return 0;
            }
            // After 0.6 seconds the digit is squashed vertically to zero height over 0.3 seconds;
            // the next run resets the scale to one.
            playTime = 0.3f;
            time = 0;
            while (time < playTime)
            {
                time += Time.deltaTime;
                Vector3 scale = Vector3.one;
                scale.y = Mathf.Lerp(1f, 0, time / playTime);
                _timeTenLabel.transform.localScale = scale;
                yield return 0;
            }
        }
        _timeTenLabel.text = string.Empty;
        yield return 0;
    }
}
