/*
 * Implements a HUD health bar that follows a world transform. GetHPBar loads the prefab, parents
 * it to the HUD root and fills it to full. It then picks blue or red sprites for the bar, icon and
 * egg by side, and places the HP label at that side's anchor. The bar sprite is found lazily, and
 * the follower component is added on first access. After creation, the caller updates HPValue and
 * SetHPLabel.
 */
using UnityEngine;

/// <summary>
/// 坐骑血条
/// </summary>
public class UIHPBar : MonoBehaviour
{
    /// <summary>
    /// 坐骑等级标签
    /// </summary>
    [SerializeField]
    private UILabel _levelLabel;

    [SerializeField]
    private UILabel _hpLabel;

    /// <summary>
    /// 我方Sprite名称后缀
    /// </summary>
    private const string playerName = "blue";

    private const string enemyName = "red";

    private const string barSpriteName = "Blood_";

    private const string backgroundSpriteName = "Blood_bg_";

    private const string iconSpriteName = "Contingent_";

    private const string eggSpriteName = "egg_";

    [SerializeField]
    private UISprite _iconSprite;

    [SerializeField]
    private UISprite _eggSprite;

    /// <summary>
    /// 玩家坐骑数值显示位置
    /// </summary>
    [SerializeField]
    private Transform _playerLabelPos;

    /// <summary>
    /// 敌方坐骑数值显示位置
    /// </summary>
    [SerializeField]
    private Transform _enemyLabelPos;

    /// <summary>
    /// 血条
    /// </summary>
    private UISprite hpBar;

    /// <summary>
    /// 血条
    /// </summary>
    public UISprite HPBar
    {
        get
        {
            if (null == this.hpBar)
            {
                // This takes the first UISprite on this object or its children, so hierarchy order
                // decides which sprite acts as the bar.
                this.hpBar = this.GetComponentInChildren<UISprite>();
                if (null == this.hpBar)
                {
                    Debug.LogError("[Error]UIHPBar::HPBar. HPBar childer uisprite is not exist!");
                }
            }

            return this.hpBar;
        }
    }

    /// <summary>
    /// 血条数值
    /// </summary>
    public float HPValue
    {
        // fillAmount runs from 0 (empty) to 1 (full).
        get { return HPBar.fillAmount; }
        set { HPBar.fillAmount = value; }
    }

    public Transform Target
    {
        get { return FollowTarget.target; }
        set { }
    }

    private UIFollowTarget _followTarget;
    public UIFollowTarget FollowTarget
    {
        get
        {
            if (null == _followTarget)
            {
                // The follower is added on first access, and later calls return the same
                // component.
                _followTarget = gameObject.AddComponent<UIFollowTarget>();
            }
            return _followTarget;
        }
    }

    /// <summary>
    /// 获取UIHPBar
    /// </summary>
    /// <param name="isEnemy"></param>
    /// <param name="target"></param>
    /// <param name="path"></param>
    /// <param name="resName"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static UIHPBar GetHPBar(bool isEnemy, Transform target, string path, string resName, int level = 1)
    {
        UIHPBar hpBar = GameTools.LoadPrefab<UIHPBar>(path, resName);
        if (null == hpBar)
        {
            Debug.LogError("[Error]UIHPBar::HPBar. prefab is not exist! path = " + path);
            return null;
        }

        // HUDRoot.go must be set. Local position and scale are reset after reparenting, so the bar
        // starts at the HUD root's origin.
        hpBar.transform.parent = HUDRoot.go.transform;
        hpBar.transform.localPosition = Vector3.zero;
        hpBar.transform.localScale = Vector3.one;

        hpBar.HPValue = 1;
        hpBar.FollowTarget.target = target;
        hpBar.Show(true);

        // Each sprite name is a prefix plus the side suffix. For example, an enemy bar becomes
        // Blood_red and a player icon becomes Contingent_blue.
        hpBar.HPBar.spriteName = barSpriteName + currentPlayerName(isEnemy);
        if (null != hpBar._levelLabel)
        {
            hpBar._levelLabel.text = level.ToString();
        }
        if (null != hpBar._iconSprite)
        {
            hpBar._iconSprite.spriteName = iconSpriteName + currentPlayerName(isEnemy);
        }
        if (null != hpBar._eggSprite)
        {
            hpBar._eggSprite.spriteName = eggSpriteName + currentPlayerName(isEnemy);
        }

        // The HP label moves only when both anchors are assigned.
        if (null != hpBar._playerLabelPos && null != hpBar._enemyLabelPos)
        {
            hpBar._hpLabel.transform.position = isEnemy ? hpBar._enemyLabelPos.position : hpBar._playerLabelPos.position;
        }

        return hpBar;
    }

    /// <summary>
    /// 获取区分血条状态的后缀
    /// </summary>
    /// <param name="isEnemy"></param>
    /// <returns></returns>
    private static string currentPlayerName(bool isEnemy)
    {
        return isEnemy ? enemyName : playerName;
    }

    /// <summary>
    /// 创建完成血条的时候，按照敌方我方设置标签的位置
    /// </summary>
    /// <param name="isEnemy"></param>
    private static void SetLabelPos(bool isEnemy)
    {
    }

    /// <summary>
    /// 显示和隐藏UIHPBar
    /// </summary>
    /// <param name="show"></param>
    public void Show(bool show)
    {
        // Needs a TweenAlpha on this object. Hiding tweens from 1 to 0. Showing sets both ends to
        // the bar sprite's current alpha, so the tween holds that value instead of fading.
        TweenAlpha tweenAlpha = this.gameObject.GetComponent<TweenAlpha>();
        tweenAlpha.from = !show ? 1 : HPBar.alpha;
        tweenAlpha.to = !show ? 0 : HPBar.alpha;
        tweenAlpha.enabled = show;
        tweenAlpha.PlayForward();
    }

    /// <summary>
    /// 血条数值
    /// </summary>
    /// <param name="hp"></param>
    public void SetHPLabel(int hp)
    {
        if (null != this._hpLabel)
        {
            this._hpLabel.text = hp.ToString();
        }
    }
}
