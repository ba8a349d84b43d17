/*
 * Steps through a list of strings with previous and next buttons, showing the current one in a
 * label and exposing its position through index. Moving past either end wraps around. When
 * canThrough is false, the handler at an end is removed instead, and stepping away from that end
 * puts the handler back.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectionBar : MonoBehaviour 
{
    [SerializeField] GameObject btn_prev;
    [SerializeField] GameObject btn_next;

    [SerializeField] UITabBtn tab_prev;
    [SerializeField] UITabBtn tab_next;

    [SerializeField] UISprite sp_prev;
    [SerializeField] UISprite sp_next;

    [SerializeField] UILabel lb_show;

    bool canThrough;
    List<string> selections;
    int nowSelected;


    public int index
    {
        get { return nowSelected; }
    }


    /// <summary>
    /// defaultIndex is not range-checked; GetNowSelection indexes the list directly, so the value
    /// must lie within selections.
    /// </summary>
    public void SetInfo(List<string> selections, int defaultIndex, bool canThrough = true)
    {
        this.selections = selections;
        this.nowSelected = defaultIndex;
        this.canThrough = canThrough;
        Setup();
    }

    /// <summary>
    /// Both buttons are wired before CheckBtnCanUse, so with canThrough false, starting at either
    /// end removes that end's handler at once.
    /// </summary>
    void Setup()
    {
        SetLabel();
        SetNextBtn();
        SetPrevBtn();
        CheckBtnCanUse();
    }

    string GetNowSelection()
    {
        return selections[nowSelected];
    }

    /// <summary>
    /// Wraps from the first entry to the last, so in a three-item list 0 goes to 2. Re-wiring next
    /// restores its handler if it was removed at the last entry.
    /// </summary>
    void ToPrev()
    {
        if (nowSelected > 0)
        {
            nowSelected--;
        }
        else
        {
            nowSelected = selections.Count - 1;
        }
        SetNextBtn();
    }

    /// <summary>
    /// Wraps from the last entry to the first, 2 to 0 for three items, and re-wires prev for the
    /// same reason.
    /// </summary>
    void ToNext()
    {
        if (nowSelected < selections.Count - 1)
        {
            nowSelected++;
        }
        else
        {
            nowSelected = 0;
        }
        SetPrevBtn();
    }

    void SetLabel()
    {
        lb_show.text = GetNowSelection();
    }

    void CheckBtnCanUse()
    {
        // Handlers are only ever removed here; with a single entry both ends match and both
        // buttons stop responding.
        if (!canThrough)
        {
            if (nowSelected == 0)
            {
                UIEventListener.Get(btn_prev).onClick = null;
            }

            if (nowSelected == selections.Count - 1)
            {
                UIEventListener.Get(btn_next).onClick = null;
            }
        }
    }

    void SetPrevBtn()
    {
        // The order is step, then label, then end check, so the check sees the new position.
        UIEventListener.Get(btn_prev).onClick = delegate
        {
            ToPrev();
            SetLabel();
            CheckBtnCanUse();
        };
    }

    void SetNextBtn()
    {
        UIEventListener.Get(btn_next).onClick = delegate
        {
            ToNext();
            SetLabel();
            CheckBtnCanUse();
        };
    }
}
