/*
 * Base for text slots. It looks up the required UILabel once and keeps it. Every text change goes
 * through Value, which first re-activates the object and then applies the inspector format.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public abstract class Slot_Label : Slot_Behavior
{
    // 标签
    private UILabel _label;
    public UILabel MyLabel { get { return _label ?? (_label = GetComponent<UILabel>()); } }

    // 格式
    public string format = "{0}";

    // 值
    protected string Value
    {
        get
        {
            return MyLabel.text;
        }
        set
        {
            SetEnable(true);
            // Null or empty input gives empty text and skips the format, so a format such as
            // "{0}%" never shows a lone "%".
            if (string.IsNullOrEmpty(value))
            {
                MyLabel.text = string.Empty;
            }
            else
            {
                MyLabel.text = string.Format(format, value);
            }
        }
    }

    // 激活
    protected bool Active
    {
        get { return MyLabel.gameObject.activeInHierarchy; }
        set { SetEnable(value); }
    }
}
