/*
 * Lets the user pick one string from a list with previous and next buttons, either wrapping at the
 * ends or clamping to them, and reports each change through an optional callback with the shown
 * text and its index. SetInfo stores the list and wires the buttons. Every move goes through
 * Refresh, which brings the index into range, enables the buttons and updates the label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SelectionWidget : MonoBehaviour 
{
    [SerializeField]
    private UIButton _prevBtn;

    [SerializeField]
    private UIButton _nextBtn;

    [SerializeField]
    private UILabel _contentLabel;


    private Action<string, int> _onValueChange;
    private List<string> _infoList;
    private bool _canThrough = true;

    public int Index { get; private set; }
    /// <summary>
    /// Read back from the label and trimmed, not from the list.
    /// </summary>
    public string Value { get { return _contentLabel.text.Trim(); } }

    public void SetInfo(List<string> infoList, int defaultIndex = 0, bool canThrough = true, Action<string, int> onValueChange = null)
    {
        // A null or empty list only logs an error; the earlier list, buttons and Index stay as
        // they were.
        if (infoList == null || infoList.Count <= 0)
        {
            Debug.LogError("[Error]SelectionBar::SetInfo. Set select content is null or count = 0");
            return;
        }

        this._infoList = infoList;
        this._canThrough = canThrough;
        this._onValueChange = onValueChange;

        SetBtnEvent();
        Refresh(defaultIndex);
    }

    public void Reset(bool max = false)
    {
        if (_infoList == null || _infoList.Count <= 0)
        {
            return;
        }

        // max selects the last entry, otherwise the first; the callback fires either way.
        if (max)
        {
            Refresh(_infoList.Count - 1);
        }
        else
        {
            Refresh(0);
        }
    }

    void SetBtnEvent()
    {
        UIEventListener.Get(_prevBtn.gameObject).onClick = delegate(GameObject go)
        {
            // The handlers may pass -1 or Count; Refresh brings either back into range.
            Refresh(Index - 1);
        };

        UIEventListener.Get(_nextBtn.gameObject).onClick = delegate(GameObject go)
        {
            Refresh(Index + 1);
        };
    }

    void Refresh(int idx)
    {
        // With three entries, wrapping turns 3 into 0 and -1 into 2, while clamping turns 3 into 2
        // and -1 into 0.
        if (this._canThrough)
        {
            if (idx >= _infoList.Count)
            {
                this.Index = 0;
            }
            else if (idx < 0)
            {
                this.Index = _infoList.Count - 1;
            }
            else
            {
                this.Index = idx;
            }
        }
        else 
        {
            if (idx >= _infoList.Count)
            {
                this.Index = _infoList.Count - 1;
            }
            else if (idx < 0)
            {
                this.Index = 0;
            }         
            else
            {
                this.Index = idx;
            }
        }

        // With wrapping, both buttons stay enabled; with clamping, prev is disabled at 0 and next
        // at the last entry.
        var isPrevBtnActive = (!_canThrough && Index > 0) || (_canThrough);
        var isNextBtnActive = (!_canThrough && Index < _infoList.Count - 1) || (_canThrough);
        _prevBtn.isEnabled = isPrevBtnActive;
        _nextBtn.isEnabled = isNextBtnActive;
        _contentLabel.text = _infoList[Index];

        // Fires on every Refresh, including the first one from SetInfo, even when Index did not
        // change.
        if (this._onValueChange != null)
        {
            this._onValueChange(Value, Index);
        }
    }
}
