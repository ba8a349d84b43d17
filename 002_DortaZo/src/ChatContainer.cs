using UnityEngine;

public class ChatContainer : MonoBehaviour {

    /// <summary>
    /// 背景板
    /// </summary>
    public UISprite bg;
    /// <summary>
    /// 序列号
    /// </summary>
    public int Index;
    /// <summary>
    /// 上下边框的宽度
    /// </summary>
    public float borderHeight;
    /// <summary>
    /// 时间
    /// </summary>
    private int time;

    /// <summary>
    /// 数据
    /// </summary>
    public ObjectData data;

    public bool isShow = true;


    public int chatType
    {
        get
        {
            // Reads the type from the bound data, so data must be set before this is read.
            return data.QueryInt(GameTools.ToName(DisplayType.Type_I));
        }
    }

    /// <summary>
    /// 获取高度
    /// </summary>
    /// <returns>高度包括了边框</returns>
    public float GetHeight() 
    {
        // Anchors are updated first so the height reflects the current layout and not a stale
        // size.
        bg.UpdateAnchors();
        return bg.height + borderHeight;
    }

    public virtual void SetInfo(ObjectData od)
    {

    }
}
