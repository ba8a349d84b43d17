/*
 * Runs a single tooltip board that Instance opens lazily through UIMgr. Show places it at the
 * target button's height, at world x 0, plus an offset. While it is showing, any key or touch
 * press plays the TipsEffect_Scale reverse animation, then Clear moves it off screen and the board
 * deactivates. A repeat Show for the same button does nothing until Clear resets _currentGo.
 */
using UnityEngine;

//Tips
public class CardPropTipsBoard : CUIFrame.UIBase
{
    private TipsEffect_Scale _effectScale;
    private bool isShowing = false;
    private GameObject _currentGo = null;

    private static CardPropTipsBoard _instance;
    public static CardPropTipsBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = UIMgr.Open<CardPropTipsBoard>(UIBoardType.CardPropTipsBoard);
            }

            return _instance;
        }
    }

    void Awake()
    {
        _effectScale = GetComponent<TipsEffect_Scale>();
        if (null == _effectScale)
        {
            // Adds the effect when it is missing, so Close always has a ScaleReverse to run.
            _effectScale = gameObject.AddComponent<TipsEffect_Scale>();
        }
    }

    void Update()
    {
        if (Input.anyKeyDown)
        {
            if (isShowing)
            {
                Close();
            }
        }
    }

    public static void Show(GameObject targetBtn, Vector2 offset)
    {
        Instance.SetShow(targetBtn, offset);
    }

    private void SetShow(GameObject targetBtn, Vector2 offset)
    {
        if (null == targetBtn)
        {
            return;
        }

        // Only a different button moves the board; the same button leaves it as it is.
        if (_currentGo != targetBtn)
        {
            transform.position = new Vector3(0, targetBtn.transform.position.y, transform.position.z);
            Vector3 tmp = transform.localPosition;
            tmp.x += offset.x;
            tmp.y += offset.y;
            transform.localPosition = tmp;
            isShowing = true;

            _currentGo = targetBtn;

            gameObject.SetActive(true);
        }
    }

    private void Close()
    {
        // Closing is skipped while the board is inactive, because a coroutine cannot start on an
        // inactive object.
        if (_effectScale.gameObject.activeInHierarchy)
        {
            StartCoroutine(_effectScale.ScaleReverse(delegate()
            {
                Clear();
                gameObject.SetActive(false);
            }));
        }
    }

    public void Clear()
    {
        // Moving the board far away hides it without losing state.
        transform.position = new Vector2(10000, 10000);
        isShowing = false;
        _currentGo = null;
    }
}
