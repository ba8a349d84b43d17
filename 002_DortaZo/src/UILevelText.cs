/*
 * Implements a HUD level label that follows a world transform. GetUILevelText loads the prefab,
 * adds a copy under the HUD root and points its follower at the given transform. It also caches
 * the first child UILabel for SetText and recolors the background by side. It returns null when
 * the prefab or the HUD root is missing.
 */
using UnityEngine;
/// <summary>
/// 等级文本
/// </summary>
public class UILevelText : MonoBehaviour
{
    [SerializeField]
    private UISprite _background;
    /// <summary>
    /// 飘字挂点LevelLabel
    /// </summary>
    private UILabel TextLabel;

    private UIFollowTarget _followTarget;
    public UIFollowTarget FollowTarget
    {
        get {
            if (null == _followTarget)
            {
                _followTarget = gameObject.AddComponent<UIFollowTarget>();
            }
            return _followTarget;
        }
    }

    public static UILevelText GetUILevelText(string path,string resName, Transform follow,bool isEnemy)
    {
        GameObject prefab = ResourceManager.Instance.LoadAsset<GameObject>(path, resName);
        if (prefab == null)
        {
            Debug.LogError("UILevelText GetUILevelText() levelPrefab is not exist! path = " + path);
            return null;
        }
        UILevelText levelText = null;
        if (HUDRoot.go == null)
        {
            Debug.LogError("UILevelText GetUILevelText() HUDRoot.go == null" + path);
            return levelText;
        }
        GameObject go = NGUITools.AddChild(HUDRoot.go, prefab);

        // The prefab's root must carry UILevelText, or the next line fails.
        levelText = go.GetComponent<UILevelText>();
        levelText.FollowTarget.target = follow;
        levelText.TextLabel = go.GetComponentInChildren<UILabel>();
        levelText.SetBackgroundSprite(isEnemy);
        return levelText;
    }
    /// <summary>
    /// 解决红蓝要用同一张文字的问题
    /// 取spriteName中第一个_前的部分，加上_blue或者_red拼成需要的名称
    /// </summary>
    private void SetBackgroundSprite(bool isEnemy)
    {
        // Keeps the text before the first underscore. For example, Level_blue becomes Level_red
        // for an enemy, and a name without an underscore simply gains the suffix.
        string colorPostfix = isEnemy ? "red" : "blue";
        string[] strs = this._background.spriteName.Split('_');
        _background.spriteName = strs[0] + "_" + colorPostfix;
    }

    public void SetText(string str)
    {
        if(TextLabel != null)
        {
            TextLabel.text = str;
        }
    }
}
