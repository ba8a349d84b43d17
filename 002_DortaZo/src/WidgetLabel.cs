/*
 * Shows the formatted property text in a UILabel. Refresh enables the label and sets its text, and
 * UnInit hides it. When formatting fails, Value is empty and the label shows nothing.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class WidgetLabel : WidgetPropertys
{
	#region Fields
	
	private UILabel _label;

	#endregion
	
	#region Properties
	#endregion
	
	#region PublicMethods

    private void Awake()
    {
        if (null == _label)
        {
            _label = GetComponent<UILabel>();
        }
    }

    protected override void Refresh()
    {
        _label.enabled = true;

        _label.text = Value;
    }

    public override void UnInit()
    {
        _label.enabled = false;
    }

    #endregion
	
	#region PrivateMethods
	#endregion
}
