// Stand-in for NGUI: UIInput, a text field that keeps its value and raises change and submit.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum Validation
    {
        None,
        Alphanumeric,
    }

    public string defaultText = string.Empty;
    public int characterLimit;
    public Validation validation = Validation.None;
    public bool isSelected;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    [SerializeField]
    private string mValue = string.Empty;

    /// <summary>The text; what is set is filtered like typed text, and a change runs onChange.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            string text = Validate(value ?? string.Empty);
            if (mValue != text)
            {
                mValue = text;
                EventDelegate.Execute(onChange);
            }
        }
    }

    /// <summary>Confirms the text, as the Enter key does, running onSubmit.</summary>
    public void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }

    private string Validate(string text)
    {
        if (validation == Validation.Alphanumeric)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in text)
            {
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9'))
                {
                    sb.Append(c);
                }
            }
            text = sb.ToString();
        }
        if (characterLimit > 0 && text.Length > characterLimit)
        {
            text = text.Substring(0, characterLimit);
        }
        return text;
    }
}
