using UnityEngine;

/// <summary>
/// 页签按钮
/// </summary>
public class UITabBtn : MonoBehaviour
{
    [SerializeField]
    private GameObject _select;
    [SerializeField]
    private GameObject _normal;

    private bool _value;
    public bool Value
    {
        get { return _value; }
        set { _value = value; _select.SetActive(_value); _normal.SetActive(!_value); }
    }

    public void SetBtnName(string btnName)
    {
        // Inactive children are included, so labels under both _select and _normal get the
        // new text.
        UILabel[] labels = gameObject.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
            labels[i].text = btnName;
        }
    }
}
