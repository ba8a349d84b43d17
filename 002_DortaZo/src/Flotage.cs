/*
 * Floats a UI widget 150 units up from its origin while fading its alpha from 1 to 0 over half a
 * second, then destroys the whole object.
 */
using System.Collections;
using UnityEngine;

public class Flotage : MonoBehaviour
{
    [SerializeField]
    private UIWidget _widget;
    [SerializeField]
    public UILabel _label;
    [SerializeField]
    private UISprite _icon;
    private void Start()
    {
        if (null == _widget) { _widget = GetComponentInChildren<UIWidget>(); }
    }
    private void OnEnable()
    {
        StartCoroutine("UpThis");
    }
    private IEnumerator UpThis()
    {
        // OnEnable runs before Start, so the coroutine looks up the widget itself rather than
        // relying on Start to have done it.
        if (null == _widget) { _widget = GetComponentInChildren<UIWidget>(); }
        float time = 0;
        float playTime = 0.5f;
        while (time < playTime)
        {
            time += Time.deltaTime;
            float value = time / playTime;
            _widget.transform.localPosition = Vector3.Lerp(Vector3.zero, Vector3.up * 150, value);
            _widget.alpha = Mathf.Lerp(1, 0, value);
            yield return 0;
        }
        UnityEngine.Object.Destroy(gameObject);
    }
}
