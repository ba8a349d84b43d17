// Stand-in for NGUI: UIPopupList, a drop-down list of strings with the chosen one as its value.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    /// <summary>The list whose onChange callbacks are running.</summary>
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField]
    private string mValue;

    public string value
    {
        get { return mValue; }
        set
        {
            if (mValue != value)
            {
                mValue = value;
                UIPopupList before = current;
                current = this;
                EventDelegate.Execute(onChange);
                current = before;
            }
        }
    }

    public void Clear()
    {
        items.Clear();
    }

    public void AddItem(string text)
    {
        items.Add(text);
    }
}
