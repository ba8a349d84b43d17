/*
 * Drives the asset update panel as a lazily created singleton, instantiated from the
 * "AssetBundleUpdateBoard" prefab in Resources and parented under the scene object "UIRoot". Init
 * caches the child labels, slider and message box, then resets them to the idle "version check"
 * state. Callers push progress through RefreshUI with an event name and positional arguments.
 * Update animates a waiting-dots label whenever playPoint is set. ShowMessageBox rebinds both
 * button handlers on each call, and CloseBoard destroys the panel object.
 */
using UnityEngine;

public class AssetBundleUpdateBoard : MonoBehaviour, IUpdabePanel
{
    /// <summary>
    /// 私有构造函数 实现单例模式
    /// </summary>
    private AssetBundleUpdateBoard()
    {

    }
    /// <summary>
    /// Because UnityEngine.Object overloads ==, a destroyed panel also compares equal to null in
    /// the checks against this field, so Instance builds a fresh one.
    /// </summary>
    private static AssetBundleUpdateBoard abuBoard = null;// 本类的单例对象

    public static AssetBundleUpdateBoard Instance
    {
        get
        {
            if (null == abuBoard)
            {
                // The first access creates the panel, so any read of Instance can instantiate the
                // prefab.
                AssetBundleUpdateBoard.Init();
            }
            return abuBoard;
        }
    }

    public static void Init()
    {
        // When a panel already exists, instantiation is skipped, but the lookups and resets below
        // still run, wiping any progress already shown.
        if (null == abuBoard)
        {
            // The prefab is loaded by name; if "UIRoot" is absent from the scene, Find returns
            // null and the SetParent call throws.
            GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("AssetBundleUpdateBoard")) as GameObject;
            abuBoard = go.AddComponent<AssetBundleUpdateBoard>();
            abuBoard.transform.SetParent(GameObject.Find("UIRoot").transform);
            // SetParent keeps world position by default, so local position and scale are reset to
            // sit the panel at UIRoot's origin at unit size.
            abuBoard.transform.localPosition = UnityEngine.Vector3.zero;
            abuBoard.transform.localScale = UnityEngine.Vector3.one;
        }

        Transform trans = abuBoard.transform;
        // These paths must match the prefab hierarchy; a missing child makes FindChild return null
        // and the GetComponent call on it throws.
        abuBoard._versionsLabel = trans.FindChild("VersionsLabel").GetComponent<UILabel>();
        abuBoard._stateLabel = trans.FindChild("BarBackground/StateLabel").GetComponent<UILabel>();
        abuBoard._waitingLabel = trans.FindChild("BarBackground/WaitingLabel").GetComponent<UILabel>();
        abuBoard._tipsLabel = trans.FindChild("BarBackground/TipsLabel").GetComponent<UILabel>();
        abuBoard._bar = trans.FindChild("BarBackground/Bar").GetComponent<UISlider>();
        abuBoard._messageBox = trans.FindChild("MessageBox").gameObject;
        abuBoard._confirmBtn = trans.FindChild("MessageBox/ConfirmBtn").GetComponent<UILabel>();
        abuBoard._cancelBtn = trans.FindChild("MessageBox/CancelBtn").GetComponent<UILabel>();
        abuBoard._contentLabel = trans.FindChild("MessageBox/ContentLabel").GetComponent<UILabel>();

        abuBoard._waitingLabel.text = string.Empty;
        abuBoard._versionsLabel.text = string.Empty;
        abuBoard._stateLabel.text = Config.GetText("VersionCheck");
        abuBoard._bar.value = 0;
        // The bar stays hidden until an ExtractResourceProgress or UpdatingProgress event shows
        // it.
        abuBoard._bar.gameObject.SetActive(false);
        abuBoard._confirmBtn.text = Config.GetText("Confirm");
        abuBoard._cancelBtn.text = Config.GetText("Cancel");
        abuBoard._contentLabel.text = string.Empty;
        abuBoard._tipsLabel.gameObject.SetActive(false);
        abuBoard._messageBox.SetActive(false);
    }

    /// <summary>
    /// 显示消息框
    /// </summary>
    /// <param name="contentStr">消息框显示的内容字符串</param>
    /// <param name="confirmBtnName">确认按钮显示的名字</param>
    /// <param name="cancelBtnName">取消按钮显示的名字</param>
    /// <param name="confirmEvent">确认按钮的点击事件回调</param>
    /// <param name="cancelEvent">取消按钮的点击事件回调</param>
    public void ShowMessageBox(string contentStr, string confirmBtnName, string cancelBtnName, System.Action confirmEvent, System.Action cancelEvent)
    {
        this._messageBox.SetActive(true);
        this._contentLabel.text = contentStr;
        this._confirmBtn.text = confirmBtnName;
        this._cancelBtn.text = cancelBtnName;

        // The handlers are assigned with = rather than added, so only the callbacks from the
        // latest call fire. Each button hides the box before running its callback, so a callback
        // may open another box.
        UIEventListener.Get(this._confirmBtn.gameObject).onClick = delegate(GameObject go)
        {
            this._messageBox.SetActive(false);
            if (null != confirmEvent)
                confirmEvent();
        };

        UIEventListener.Get(this._cancelBtn.gameObject).onClick = delegate(GameObject go)
        {
            this._messageBox.SetActive(false);
            if (null != cancelEvent)
                cancelEvent();
        };
    }

    public void Close()
    {
        CloseBoard();
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public static void CloseBoard()
    {
        // With no singleton, the panel is searched for by its path under UIRoot and destroyed if
        // found; Destroy takes effect at the end of the frame.
        if (null == abuBoard)
        {
            GameObject go = GameObject.Find(@"UIRoot/AssetBundleUpdateBoard");
            if (null != go)
                GameObject.Destroy(go);
            return;
        }
        GameObject.Destroy(abuBoard.gameObject);
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    /// <param name="eventName">要改变的数据的标识</param>
    /// <param name="args">
    /// Tips = 提示信息，
    /// ExtractResourceProgress = 进度条，
    /// CheckUpdating = 检查是否正在更新对话框显示与否，
    /// UpdatingProgress = 分块资源更新进度条
    /// </param>
    public void RefreshUI(RefreshUpdatePanelEventName eventName, params System.Object[] args)
    {
        // Arguments are positional and unboxed by cast, so the progress value must be passed as a
        // boxed float (an int or double throws InvalidCastException). UpdatingProgress also needs
        // args[2] and args[3] for the two placeholders of the "VersionTag" text.
        switch (eventName)
        {
            case RefreshUpdatePanelEventName.Tips:
                this._tipsLabel.text = (string)args[0];
                this._tipsLabel.gameObject.SetActive(true);
                break;

            case RefreshUpdatePanelEventName.ExtractResourceProgress:
                this.playPoint = false;
                this._bar.gameObject.SetActive(true);
                this._stateLabel.text = (string)args[0];
                this._bar.value = (float)args[1];
                break;

            case RefreshUpdatePanelEventName.CheckUpdating:
                // Only this case turns the dots animation on; both progress cases turn it off.
                this.playPoint = true;
                this._stateLabel.text = Config.GetText("UpdateCheck");
                break;

            case RefreshUpdatePanelEventName.UpdatingProgress:
                this.playPoint = false;
                this._stateLabel.text = (string)args[0];
                this._bar.gameObject.SetActive(true);
                this._bar.value = (float)args[1];
                this._versionsLabel.text = string.Format(Config.GetText("VersionTag"), args[2], args[3]);
                // Once progress reaches 1, the bar is hidden again while the state and version
                // labels stay visible.
                if (this._bar.value >= 1)
                    this._bar.gameObject.SetActive(false);
                break;
        }
    }

    #region 刷新对话框文字
    /// <summary>
    /// Level time of the last dots step, used to pace the animation.
    /// </summary>
    private float lastTime = 0;

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    private void Update()
    {
        // Guards frames that run before Init has cached the labels.
        if (null == this._waitingLabel)
            return;

        if (!this.playPoint)
        {
            this._waitingLabel.text = string.Empty;
            return;
        }

        // Every 0.5 s the label cycles "" → "." → ".." → "..." → "", so a full cycle takes 2 s.
        if (Time.timeSinceLevelLoad - lastTime >= 0.5f)
        {
            lastTime = Time.timeSinceLevelLoad;
            if (string.IsNullOrEmpty(_waitingLabel.text))
                this._waitingLabel.text = ".";
            else if (this._waitingLabel.text.Equals("."))
                this._waitingLabel.text = "..";
            else if (this._waitingLabel.text.Equals(".."))
                this._waitingLabel.text = "...";
            else if (this._waitingLabel.text.Equals("..."))
                this._waitingLabel.text = string.Empty;
        }
    }
    #endregion

    void OnDestroy()
    {
        UnityEngine.Debug.Log("~AssetBundleUpdateBoard");
    }



    #region 私有变量
    private UILabel _versionsLabel;
    private UILabel _stateLabel;
    private UILabel _confirmBtn;
    private UILabel _cancelBtn;
    private UILabel _tipsLabel;
    private UILabel _waitingLabel;
    private UILabel _contentLabel;
    private UISlider _bar;
    private GameObject _messageBox;
    /// <summary>
    /// Starts true so the dots animate under the initial "VersionCheck" text until a progress event
    /// arrives.
    /// </summary>
    private bool playPoint = true;
    #endregion
}
