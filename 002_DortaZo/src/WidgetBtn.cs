/*
 * Drives a GrayButton from widget data. Refresh sets its state from a bool property and its label
 * from a formatted property. A click passes _eventName to the bound data's OnEvent.
 */
using UnityEngine;

[RequireComponent(typeof(GrayButton))]
public class WidgetBtn : WidgetBehavior
{
    #region Fields

    private GrayButton _btn;

    [SerializeField] private string _btnNameFormat;

    [SerializeField]
    private string _eventName;

    [SerializeField]
    private string _valuePropName;

    [SerializeField] private string _btnNamePropName;

	#endregion

    #region Properties
    #endregion

    #region PublicMethods

    private void Awake()
    {
        if (null == _btn)
        {
            _btn = GetComponent<GrayButton>();
        }
        // Assigning with = replaces any onClick handler already set on this object's listener.
        UIEventListener.Get(gameObject).onClick = go =>
            {
                // Clicks that come before the first SetInfo are ignored.
                if (_data != null)
                {
                    _data.OnEvent(_eventName);
                }
            };
    }

    protected override void Refresh()
    {
        // The property must hold a boxed bool, or the cast throws.
        _btn.Value = (bool)_data.GetProp(_valuePropName);
        _btn.Name = string.Format(Utils.GetFormat(_btnNameFormat), _data.GetProp(_btnNamePropName));
    }

    public override void UnInit()
    {
        _btn.Value = false;
    }

    #endregion

    #region PrivateMethods
    #endregion
}
