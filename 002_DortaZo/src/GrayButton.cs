/*
 * Switches a button between a "Normal" and a "Gray" child object and controls whether its collider
 * takes clicks. GrayButton.Get attaches the component if needed and fills any unset reference from
 * the GameObject. It sets _grayClick before Value because the Value setter reads _grayClick to
 * decide the collider state.
 */
using UnityEngine;

public class GrayButton : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// When true, the collider stays enabled even while the button shows gray.
    /// </summary>
    [SerializeField]
    private bool _grayClick;
    [SerializeField]
    private Collider _collider;
    [SerializeField]
    private GameObject _normal;
    [SerializeField]
    private GameObject _gray;
    [SerializeField]
    private UILabel[] _btnNameLabels;
    private bool _value;

    #endregion

    private GrayButton()
    {
    }

    #region Properties

    public bool Value
    {
        get { return _value; }
        set
        {
            _value = value;
            _normal.SetActive(_value);
            _gray.SetActive(!_value);
            // The collider is disabled only when the button is gray and _grayClick is false;
            // Value=false with _grayClick=true keeps it clickable.
            _collider.enabled = !(!_grayClick && !value);
        }
    }

    public string Name
    {
        set
        {
            foreach (var nameLabel in _btnNameLabels)
            {
                nameLabel.text = value;
            }
        }
    }

    #endregion

    #region PublicMethods

    public static GrayButton Get(GameObject go, bool grayClick = false, bool value = true, string btnName = "")
    {
        if (null == go)
        {
            return null;
        }
        var btn = go.GetComponent<GrayButton>();
	    if (null == btn)
        {
            btn = go.AddComponent<GrayButton>();
        }
        if (null == btn._collider)
        {
            btn._collider = go.GetComponent<Collider>();
        }
        // Falls back to every UILabel under the object, nested ones included, so all of them
        // receive the same name.
        if (btn._btnNameLabels == null || btn._btnNameLabels.Length <= 0)
        {
            btn._btnNameLabels = go.GetComponentsInChildren<UILabel>();
        }
	    if (null == btn._normal)
	    {
	        // Requires a direct child named "Normal"; without it FindChild yields null and the
	        // .gameObject access fails.
	        btn._normal = go.transform.FindChild("Normal").gameObject;
	    }
	    if (null == btn._gray)
	    {
	        btn._gray = go.transform.FindChild("Gray").gameObject;
	    }
        btn._grayClick = grayClick;
        btn.Value = value;
        // An empty btnName leaves the labels' current text as it is.
        if (!string.IsNullOrEmpty(btnName))
        {
            btn.Name = btnName;
        }
	    return btn;
	}

    #endregion

    #region PrivateMethods
    #endregion
}
