/*
 * Sets a UISlider to the ratio of two float properties, so min 30 and max 120 give 0.25.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UISlider))]
public class WidgetSlider : WidgetBehavior
{
	#region Fields

    private UISlider _slider;

    [SerializeField]
    private string _minPropName;

    [SerializeField]
    private string _maxPropName;

	#endregion

    #region Properties
    #endregion

    #region PublicMethods

    private void Awake()
    {
        if (null == _slider)
        {
            _slider = GetComponent<UISlider>();
        }
    }

    protected override void Refresh()
    {
        _slider.enabled = true;

        float result = 0;
        try
        {
            // Both properties must be boxed floats. Any other type, int included, makes the
            // unboxing cast throw; that is logged and the slider is set to 0.
            var min = (float)_data.GetProp(_minPropName);
            var max = (float)_data.GetProp(_maxPropName);
            // A max of zero or below gives 0 instead of dividing.
            result = max > 0 ? min / max : 0;
        }
        catch(Exception exp)
        {
            Debug.LogError(string.Format("[Error]WidgetSlider::Refresh(). property is not float type!\nMinPropName = {0}\nMaxPropName = {1}, {2}\n{3}", _minPropName, _maxPropName, exp, exp.StackTrace));
        }
        _slider.value = result;
    }

    public override void UnInit()
    {
        _slider.enabled = false;
    }

    #endregion
	
	#region PrivateMethods
    #endregion
}
