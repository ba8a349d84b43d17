/*
 * Shows a single text tip next to a target object, sized to its text, and hides it on the next key
 * or touch press. Show places the board at the target plus an offset and toggles it off and on.
 * Close plays the scale effect in reverse, then parks the board off screen and deactivates it.
 * _currentGo remembers the target, so repeated Show calls for it are ignored until the tip closes.
 */
using UnityEngine;
using CUIFrame;
using Summoner;

public class TextTipBoard : UIBase
{
    #region 组件
    [SerializeField]
    UILabel _textLab;
    [SerializeField]
    UISprite _background;
    [SerializeField]
    TipsEffect_Scale _effectScale;
    #endregion

    #region 参数

    bool _isShowing;

    GameObject _currentGo;

    #endregion

    private static TextTipBoard _instance;
    public static TextTipBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = UIMgr.Open<TextTipBoard>(UIBoardType.TextTipBoard);
            }
            return _instance;
        }
    }

    void Update()
    {
        // _isShowing stops repeated presses from restarting the close once Clear has run.
        if (Input.anyKeyDown && _isShowing)
        {
            Close();
        }

    }
    public void Clear()
    {
        // Moves the board far off screen as well as clearing the flag, so it can't be seen even
        // while still active.
        transform.position = new Vector2(10000, 10000);
        _isShowing = false;
    }

    public static void CloseEvent()
    {
        TextTipBoard.Instance.Close();
    }

    public void Close()
    {
        // If the effect isn't active in the hierarchy nothing happens: the tip stays and
        // _currentGo is kept.
        if (_effectScale.gameObject.activeInHierarchy)
        {
            StartCoroutine(_effectScale.ScaleReverse(() =>
            {
                Clear();
                gameObject.SetActive(false);
                _currentGo = null;
            }));
        }
    }
    public void UpdateText(string textInfo)
    {
        _textLab.text = textInfo;
    }

    public static void Show(GameObject targetBtn, string textInfo)
    {
        // The static overloads default to the label's current font size and a zero offset.
        Show(targetBtn, Instance._textLab.fontSize, textInfo);
    }
    public static void Show(GameObject targetBtn, int fontSize, string textInfo)
    {
        Instance.Show(targetBtn, Vector2.zero, fontSize, textInfo);
    }
    public static void Show(GameObject targetBtn, Vector2 offset, string textInfo)
    {
        Instance.Show(targetBtn, offset, Instance._textLab.fontSize, textInfo);
    }
    public void Show(GameObject targetBtn, Vector2 offset, int fontSize, string textInfo)
    {
        // A null target or empty text is ignored.
        if (null == targetBtn || string.IsNullOrEmpty(textInfo))
        {
            return;
        }

        if (_currentGo != targetBtn)
        {

            // Turning the board off and on re-runs OnEnable on components under it, which restarts
            // an enter animation for each new tip.
            gameObject.SetActive(false);
            _textLab.fontSize = fontSize;
            _textLab.text = textInfo;
            // The background grows with the text: a label 60 high at font size 24 gives a height
            // of 116.
            _background.height = _textLab.height + 80 - fontSize;
            // The world position comes from the target, then the offset is added in local units
            // relative to the parent.
            transform.position = targetBtn.transform.position;
            Vector3 temp = transform.localPosition;
            temp.x += offset.x;
            temp.y += offset.y;
            transform.localPosition = temp;
            gameObject.SetActive(true);
            _isShowing = true;
            _currentGo = targetBtn;
        }
    }
}
