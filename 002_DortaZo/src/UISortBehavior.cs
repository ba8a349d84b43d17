/*
 * Keeps 3D renderers under this object drawn just above a UI background widget. While enabled with
 * a panel set, it is registered with that UIPanel. UpdateSortUI sets every material of the cached
 * renderers to the background draw call's render queue plus one. The renderer list is rebuilt on
 * the Update after reRendererNow is set to true.
 */
using UnityEngine;

/// <summary>
/// 3D渲染图片UI的绘制顺序
/// </summary>
public class UISortBehavior : MonoBehaviour
{
    /// <summary>
    /// UIPanel
    /// </summary>
    public UIPanel panel;
    /// <summary>
    /// UI背景
    /// </summary>
    public UIWidget backWidget;
    /// <summary>
    /// 渲染组件
    /// </summary>
    [System.NonSerialized]
    Renderer[] m_renderer;
    /// <summary>
    /// Editor模式自动检查
    /// </summary>
    [System.NonSerialized]
    public bool mReRendererNow = true;

    /// <summary>
    /// Editor下自动检查子对象上的渲染组件更新数据
    /// </summary>
    public bool reRendererNow
    {
        set
        {
            // Assigning false does nothing; only Update clears the flag, after it rescans.
            if (value)
            {
                mReRendererNow = true;
            }
        }
    }

    /// <summary>
    /// 获取子对象上的所有渲染组件，用于设置
    /// </summary>
    [ContextMenu("Refresh")]
    void SetRenderer()
    {
        m_renderer = GetComponentsInChildren<Renderer>();
    }

    /// <summary>
    /// 初始化UIPanel
    /// </summary>
    /// <param name="p"></param>
    public void InitPanel(UIPanel p)
    {
        panel = p;

        if (panel != null)
        {
            // Registration made here and in OnEnable is undone by OnDisable and OnDestroy.
            panel.AddUISort(this);
        }
    }

    /// <summary>
    /// 自动移除在UIPanel上的注册
    /// </summary>
    private void OnDestroy()
    {
        if (panel != null)
        {
            panel.RemoveUISort(this);
        }
    }

    /// <summary>
    /// 自动添加到UIPanel上的注册
    /// </summary>
    public void OnEnable()
    {
        if (panel != null)
        {
            panel.AddUISort(this);
        }
    }

    /// <summary>
    /// 移除在UIPanel上的注册
    /// </summary>
    public void OnDisable()
    {
        OnDestroy();
    }

    void Update()
    {
        if (mReRendererNow)
        {
            mReRendererNow = false;
            SetRenderer();
        }
    }

    /// <summary>
    /// 设置3D模型在UI模式下渲染顺序
    /// </summary>
    public void UpdateSortUI()
    {
        // Returns without changes while the object is inactive, the background has no draw call
        // yet, or no renderers are cached.
        if (!this.gameObject.activeSelf ||
            backWidget == null ||
            backWidget.drawCall == null ||
            panel == null ||
            m_renderer == null || m_renderer.LongLength <= 0)
        {
            return;
        }

        // For example, a background draw call at queue 3000 puts every model material at 3001, so
        // the models draw after that widget.
        int querenderer_queue = backWidget.drawCall.renderQueue + 1;

        foreach (var item in m_renderer)
        {
            if (null == item)
            {
                continue;
            }
            // Renderer.materials returns per-renderer material instances, and each queue is
            // written only when it differs.
            foreach (var m in item.materials)
            {
                if (m.renderQueue != querenderer_queue)
                {
                    m.renderQueue = querenderer_queue;
                }
            }
        }
    }
}
