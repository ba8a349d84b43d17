/*
 * Shows short toast messages on one shared panel. The label text is set, then a fade coroutine
 * makes the panel fully visible, holds it and fades its alpha to zero. Callers use the static Show
 * overloads, which reach the board through Instance; on first use, Instance opens the board
 * through UIMgr. The list overloads run a coroutine that shows entries one after another, and each
 * entry waits for the previous fade to finish. Coroutines are started and stopped by name, so
 * restarting one cancels the running coroutine of the same name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MessageTips : CUIFrame.UIBase
{
    /// <summary>
    /// Cached board, filled lazily by Instance.
    /// </summary>
    private static MessageTips _instance;

    [SerializeField]
    private UIPanel _panel;

    [SerializeField]
    private UILabel _tipsLabel;

    [SerializeField]
    private float waitTime = 0.6f;

    [SerializeField]
    private float alphaDisappearTime = 0.5f;

    public static MessageTips Instance
    {
        get
        {
            if (null == _instance)
            {
                // A destroyed Unity object also compares equal to null, so a board that has been
                // destroyed is opened again here.
                _instance = UIMgr.Open<MessageTips>(UIBoardType.MessageTips);
            }

            return _instance;
        }
    }

    public static void Show(string str)
    {
        if (null == Instance)
        {
            return;
        }

        _instance._tipsLabel.text = str;
        // Stopping first means a message that arrives mid-fade starts again from full alpha
        // instead of running two fades at once.
        _instance.StopCoroutine("Play");
        _instance.StartCoroutine("Play");
    }

    public static void Show(DortaZo.ChangeItem changeitem)
    {
        if (null == Instance)
        {
            return;
        }

        string tips = _instance.GetChangeItemTipsString(changeitem);
        Show(tips);
    }

    string GetChangeItemTipsString(DortaZo.ChangeItem changeItem)
    {
        string extraStr = string.Empty;
        switch (changeItem.type)
        {
            case DortaZo.CHANGETYPE.GOLD:
                extraStr = LocalizationManager.Gold;
                break;
            case DortaZo.CHANGETYPE.GEMS:
                extraStr = LocalizationManager.Gems;
                break;
            case DortaZo.CHANGETYPE.GEMS_MONEY:
                extraStr = LocalizationManager.Gems;
                break;
            default:
                // Types other than gold or gems give null; the list players then hide the panel
                // and skip that entry.
                return null;
        }

        // The text is the localized prefix, then the amount, then the currency word, e.g. prefix +
        // 50 + the gems text.
        return LocalizationManager.Shop_Have_Get + changeItem.num + extraStr;
    }

    public static void Show(List<DortaZo.ChangeItem> changeItems)
    {
        if (null == changeItems)
        {
            return;
        }

        // A new list replaces any sequence still running. An empty list runs no iterations and
        // ends at once.
        Instance.StopCoroutine("ChangeItemPlay");
        Instance.StartCoroutine("ChangeItemPlay", changeItems);
    }

    IEnumerator ChangeItemPlay(List<DortaZo.ChangeItem> changeItems)
    {
        int i = 0;
        int imax = changeItems.Count;
        while (i < imax)
        {
            string tips = GetChangeItemTipsString(changeItems[i]);
            if (!string.IsNullOrEmpty(tips))
            {
                _tipsLabel.text = tips;
                StopCoroutine("Play");
                // Yielding on the nested coroutine holds this loop until the entry's hold and fade
                // have completed.
                yield return StartCoroutine("Play");
            }
            else
            {
                // An entry with no text hides the panel at once, and the next entry is handled in
                // the same frame.
                Instance.CloseShow();
            }
            i++;
        }
    }

    public static void Show(List<string> strList)
    {
        // Null or empty lists are ignored before the board is touched, so no board is opened for
        // them.
        if (null == strList || strList.Count <= 0)
        {
            return;
        }

        Instance.StopCoroutine("PlayStringList");
        Instance.StartCoroutine("PlayStringList", strList);
    }

    IEnumerator PlayStringList(List<string> strList)
    {
        int i = 0;
        int imax = strList.Count;
        while (i < imax)
        {
            string tips = strList[i];
            if (!string.IsNullOrEmpty(tips))
            {
                _tipsLabel.text = tips;
                StopCoroutine("Play");
                yield return StartCoroutine("Play");
            }
            else
            {
                Instance.CloseShow();
            }
            i++;
        }
    }

    void CloseShow()
    {
        _panel.alpha = 0f;
    }

    IEnumerator Play()
    {
        _panel.alpha = 1f;

        yield return new WaitForSeconds(waitTime);

        float time = 0f;
        while (time < alphaDisappearTime)
        {
            time += Time.deltaTime;
            // Lerp clamps t to 1, so the last step sets alpha to exactly 0. With the defaults, a
            // tip stays for 0.6 s and then fades over 0.5 s.
            _panel.alpha = Mathf.Lerp(1f, 0f, time/alphaDisappearTime);
            yield return 0;
        }
    }
}
