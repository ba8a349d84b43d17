/*
 * A static front over CUIFrame's UIManager singleton. InitUI has to run first. It finds or creates
 * the UIRoot object and registers every UIBoardType with the resource name, layer and position
 * from its Board attribute. It then initializes UIManager with the resource path and the root. The
 * other methods forward to UIManager, and ReturnLobby closes every window in three function
 * layers.
 */
using System;
using System.Reflection;
using UnityEngine;
using CUIFrame;

/// <summary>
/// 界面管理入口：以UIBoardType打开、关闭界面，交给CUIFrame.UIManager处理
/// </summary>
public static class UIMgr
{
    /// <summary>
    /// 返回大厅时关闭的层级，自上而下
    /// </summary>
    private static readonly UILayerType[] _lobbyFunctionLayers = { UILayerType.Function2, UILayerType.Function0, UILayerType.Function };

    #region Init
    /// <summary>
    /// 初始化：找到（没有则在parent下创建）UIRoot，按每个UIBoardType的Board特性注册，再初始化UIManager
    /// </summary>
    /// <param name="uiResPath">界面预设所在的资源路径</param>
    /// <param name="parent">UIRoot的父节点</param>
    public static void InitUI(string uiResPath, Transform parent)
    {
        // GameObject.Find only returns active objects, so an inactive UIRoot is not found, and a
        // new one is created here.
        GameObject uiRoot = GameObject.Find("UIRoot");
        if (null == uiRoot)
        {
            uiRoot = new GameObject("UIRoot");
            // The parent is applied only to a root created here; an existing UIRoot is left where
            // it is.
            uiRoot.transform.parent = parent;
        }

        Type boardEnumType = typeof(UIBoardType);
        // Every board is registered before UIManager.Init runs, so all board definitions exist by
        // the time the manager is initialized.
        foreach (UIBoardType boardType in Enum.GetValues(boardEnumType))
        {
            string boardName = boardType.ToString();
            // The enum value's name is used to get back to its declared field, because attributes
            // on enum members live on those fields.
            FieldInfo field = boardEnumType.GetField(boardName);
            BoardAttribute board = Attribute.GetCustomAttribute(field, typeof(BoardAttribute)) as BoardAttribute;
            if (null == board)
            {
                Debug.LogError("[Error]UIMgr::InitUI. Board attribute is not set! UIBoardType = " + boardName);
                // A board without the attribute is logged and left unregistered, and the loop goes
                // on with the remaining boards.
                continue;
            }
            // Without a resource name in the attribute the prefab is named after the board type.
            string resName = string.IsNullOrEmpty(board.BoardResName) ? boardName : board.BoardResName;
            UIManager.Instance.RegisterUIPanel(boardType, resName, board.LayerType, board.Position);
        }

        UIManager.Instance.Init(uiResPath, uiRoot.transform);
    }
    #endregion

    #region Open/Close
    /// <summary>
    /// 打开界面，返回界面的Transform，失败返回null
    /// </summary>
    public static Transform Open(UIBoardType boardType)
    {
        UIBase board = UIManager.Instance.Open(boardType);
        // A failed open gives null instead of a null-reference error from reading the transform.
        return null == board ? null : board.transform;
    }

    public static T Open<T>(UIBoardType boardType) where T : UIBase
    {
        return UIManager.Instance.Open<T>(boardType);
    }

    public static bool Close(UIBoardType boardType)
    {
        return UIManager.Instance.Close(boardType);
    }

    public static void CloseAll()
    {
        UIManager.Instance.CloseAll();
    }

    /// <summary>
    /// 返回大厅：关闭大厅之上打开的功能界面，大厅、主菜单、顶栏以及提示、引导、加载等层保持不变
    /// </summary>
    public static void ReturnLobby()
    {
        // The layers are closed in array order: Function2, then Function0, then Function.
        for (int i = 0; i < _lobbyFunctionLayers.Length; i++)
        {
            UIManager.Instance.CloseLayerAllWindow(_lobbyFunctionLayers[i]);
        }
    }
    #endregion

    #region IsOpen
    public static bool IsOpen(UIBoardType boardType)
    {
        return UIManager.Instance.IsOpen(boardType);
    }

    /// <summary>
    /// 按界面名查询，名字不是UIBoardType时返回false
    /// </summary>
    public static bool IsOpen(string boardName)
    {
        UIBoardType boardType;
        // Enum.TryParse matches names case-sensitively and also accepts numeric strings, so "3"
        // parses even when no member has that value. When parsing fails, the && stops before
        // UIManager is asked.
        return Enum.TryParse(boardName, out boardType) && UIManager.Instance.IsOpen(boardType);
    }

    public static bool IsOpen<T>(UIBoardType boardType, out T board) where T : UIBase
    {
        return UIManager.Instance.IsOpen<T>(boardType, out board);
    }
    #endregion
}
