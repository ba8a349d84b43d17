/*
 * Keeps one shared registry of UI boards keyed by enum values. RegisterUIPanel records each
 * board's prefab name, layer and position, Init supplies the resource folder and parent transform,
 * and Open loads, parents and shows a board the first time it is asked for. Open boards sit in one
 * dictionary, and each layer keeps an ordered list of its board types. A board's position in that
 * list times UISPACE, plus the layer enum's value, becomes its Depth. Closing a board removes it
 * from both and renumbers the boards above it in the same layer. Every Open and Close raises
 * UIChangeEvent, writes a log line and broadcasts a NoviceGuide_Trigger message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CUIFrame
{
    /// <summary>
    /// 板子管理类
    /// </summary>
    public class UIManager
    {
        /// <summary>
        /// Registration record for one board type, built by RegisterUIPanel. The board type is its
        /// key, the layer selects the depth list and depth offset, and the position becomes the new
        /// instance's local position on open.
        /// </summary>
        public class UIResourceInfo
        {
            public UIResourceInfo(Enum boardType, string boardResName, Enum layerType, Vector3 position)
            {
                BoardType = boardType;
                BoardResName = boardResName;
                LayerType = layerType;
                Position = position;
            }

            public Enum BoardType { get; private set; }

            public string BoardResName { get; private set; }

            /// <summary>
            /// Its enum value, read through GetHashCode, is added to the Depth of every board in
            /// this layer.
            /// </summary>
            public Enum LayerType { get; private set; } 

            public Vector3 Position { get; private set; }
        }

        /// <summary>
        /// UI间隔深度
        /// </summary>
        private const int UISPACE = 10;
        /// <summary>
        /// 单例
        /// </summary>
        private static UIManager _instance;

        /// <summary>
        /// 当前开启的看板
        /// </summary>
        private Dictionary<Enum, UIBase> _curOpenBoards;

        /// <summary>
        /// 资源跟随Layer层的React映射
        /// </summary>
        private Dictionary<Enum, List<Enum>> _uiLayerMap;
            
        /// <summary>
        /// 资源路径
        /// </summary>
        private string _path;

        /// <summary>
        /// 根节点
        /// </summary>
        private Transform _root;

        /// <summary>
        /// 布局信息
        /// </summary>
        private Dictionary<Enum, UIResourceInfo> _boardTypeMap;

        /// <summary>
        /// 私有构造
        /// </summary>
        private UIManager()
        {
            // All three maps start empty, so nothing can open until RegisterUIPanel and Init have
            // run.
            _boardTypeMap = new Dictionary<Enum, UIResourceInfo>();
            _curOpenBoards = new Dictionary<Enum, UIBase>();
            _uiLayerMap = new Dictionary<Enum, List<Enum>>();
        }

        /// <summary>
        /// Guards both the lazy singleton creation and the UIChangeEvent accessors, so handlers
        /// added or removed from several threads are not lost.
        /// </summary>
        private static readonly object _instanceLock = new object();
        /// <summary>
        /// Handlers receive the board type plus true for an open or false for a close; OnUIChange
        /// is the only place it is invoked.
        /// </summary>
        private Action<System.Enum, bool> _uiChangeEvent;

        /// <summary>
        /// UI变更事件
        /// </summary>
        public event Action<System.Enum, bool> UIChangeEvent
        {
            add {
                lock (_instanceLock)
                {
                    _uiChangeEvent += value;
                }
            }
            remove {
                lock (_instanceLock)
                {
                    _uiChangeEvent -= value;
                }
            }
        }

        /// <summary>
        /// 获取唯一实例
        /// </summary>
        public static UIManager Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each creating one.
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new UIManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(string uiResPath, Transform uiRoot)
        {
            // On bad arguments nothing is stored, so a later Open logs that the manager is not
            // initialised and returns null.
            if (string.IsNullOrEmpty(uiResPath) || null == uiRoot)
            {
                Debug.LogError(string.Format("[Error]{0}::Init. The UIManager initialization failed. uiResPath is empth or uiRoot is null", typeof(UIManager).Name));
                return;
            }

            _path = uiResPath;
            _root = uiRoot;
            // The root's GameObject is kept across scene loads, so boards parented under it
            // persist with it.
            UnityEngine.Object.DontDestroyOnLoad(_root.gameObject);
        }

        /// <summary>
        /// 关闭所有层级指定TYPE下由Open打开的界面
        /// </summary>
        public bool CloseDepthAll(Enum boardType)
        {           
            // Resolves the layer of the given type, so this closes every open board in that layer,
            // not just this type. It returns false only when the type is unregistered.
            List<Enum> dicKeyList = GetDepthList(boardType);

            if(null == dicKeyList)
            {
                return false;
            }

            // Close removes entries from the live layer list, so the loop walks a copy to avoid
            // skipping entries.
            List<Enum> closeList = new List<Enum>(dicKeyList);
            for (int i = 0; i < closeList.Count; i++)
            {
                Close(closeList[i]);
            }

            return true;
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        public bool Close(Enum boardType)
        {
            // A board type that is not open returns false with no side effects.
            UIBase uIWnd = null;
            if (!_curOpenBoards.TryGetValue(boardType, out uIWnd))
            {
                return false;
            }
            
            // The board is told to close while still recorded as open; this method itself does not
            // destroy the GameObject.
            uIWnd.StartCloseEvent();

            // Removing the board from the open map before renumbering makes SetUIDepth skip it,
            // and the boards above it slide down one slot.
            _curOpenBoards.Remove(boardType);
            RemoveListObject(boardType);
            // Subscribers are notified after both registries are updated, so IsOpen already
            // reports false inside a handler.
            OnUIChange(boardType, false);

            GameLog.Log(GameLog.GameLogType.System, "Close UI Board Type:" + boardType);
            Summoner.Messenger<TriggerType, string>.Broadcast(GameTools.ToName(MsgName.NoviceGuide_Trigger), TriggerType.CloseBoard, boardType.ToString());
            
            return true;
        }
        /// <summary>
        /// 关闭所有
        /// </summary>
        public void CloseAll()
        {
            // Unlike Close, this destroys each GameObject and raises no UIChangeEvent, log or
            // broadcast. The maps are cleared only after the loop, because changing a dictionary
            // inside foreach throws.
            foreach (var dir in _curOpenBoards)
            {
                var wnd = dir.Value;
                if (null != wnd)
                {
                    wnd.StartCloseEvent();
                    UnityEngine.Object.Destroy(wnd.gameObject);
                }
            }
            _curOpenBoards.Clear();
            _uiLayerMap.Clear();
        }

        /// <summary>
        /// 移除关闭的的UIBoardType
        /// </summary>
        /// <returns>返回被删除的下乘</returns>
        private int RemoveListObject(Enum boardType)
        {
            List<Enum> boardKeyList = GetDepthList(boardType);
            if (null == boardKeyList || boardKeyList.Count <= 0 || !boardKeyList.Contains(boardType))
            {
                return -1;
            }

            // Example: with layer list [A, B, C], closing B gives startIndex 1. The list becomes
            // [A, C], and C is renumbered to 1 * UISPACE plus the layer value. The method returns
            // -1 when the type is unregistered or absent from its list.
            int startIndex = boardKeyList.IndexOf(boardType);
            boardKeyList.Remove(boardType);
            UpdateDepth(boardKeyList, startIndex);            
            return startIndex;
        }

        /// <summary>
        /// 得到boardType类型对应的层级结果
        /// </summary>
        private List<Enum> GetDepthList(Enum boardType)
        {
            UIResourceInfo uiResInfo = GetUIResInfo(boardType);
            if (null == uiResInfo)
            {
                return null;
            }
            // A layer's list is created on first use, so a call such as CloseDepthAll on an
            // untouched layer leaves an empty list behind.
            List<Enum> uiBoardTypeList = null;
            if (!_uiLayerMap.TryGetValue(uiResInfo.LayerType, out uiBoardTypeList))
            {
                _uiLayerMap.Add(uiResInfo.LayerType, new List<Enum>());
            }

            return _uiLayerMap[uiResInfo.LayerType];
        }

        /// <summary>
        /// 更新GUI的深度
        /// </summary>
        private void UpdateDepth(List<Enum> uiBoardTypeList, int startIndex)
        {
            // Nothing happens for an empty list or a start index outside it, which covers closing
            // the top board of a layer.
            if (null == uiBoardTypeList || uiBoardTypeList.Count <= 0 || startIndex < 0 || startIndex >= uiBoardTypeList.Count)
            {
                return;
            }

            int count = uiBoardTypeList.Count;
            // Only boards from startIndex upward are renumbered; those below keep depths that
            // already match their positions.
            for (int i = startIndex; i < count; ++i)
            {
                SetUIDepth(uiBoardTypeList[i], i * UISPACE);
            }
        }

        /// <summary>
        /// 设置UI的层级
        /// </summary>
        private void SetUIDepth(Enum boardType, int depth)
        {
            UIBase board = null;
            // Types listed in a layer but missing from the open map are skipped.
            if (_curOpenBoards.TryGetValue(boardType, out board))
            {
                UIResourceInfo bInfo = GetUIResInfo(boardType);
                if (null != bInfo)
                {
                    // For an int-based enum, GetHashCode gives its underlying value. So with layer
                    // value 100, the board at index 2 gets 2 * 10 + 100 = 120.
                    board.Depth = depth + bInfo.LayerType.GetHashCode();   
                }
            }
        }

        /// <summary>
        /// 触发改变事件
        /// </summary>
        private void OnUIChange(Enum uiBoardType, bool openOrClose)
        {
            // A throwing handler is caught and logged so it cannot abort Open or Close halfway,
            // but handlers after it in the invocation list are not called.
            try
            {
                if (null != _uiChangeEvent)
                {
                    _uiChangeEvent(uiBoardType, openOrClose);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("[Error]UIManager::OnUIChange. StackTrace = " + e.StackTrace);
            }
        }

        /// <summary>
        /// 直接关闭层级
        /// </summary>
        public bool CloseLayerAllWindow(UILayerType layerType)
        {
            List<Enum> uiTypeList = null;
            // The map is read directly, so an unused layer returns false without creating a list.
            // Again a copy is walked, because Close shrinks the original.
            _uiLayerMap.TryGetValue(layerType, out uiTypeList);
            if (null == uiTypeList || uiTypeList.Count <= 0)
                return false;
            List<Enum> closeList = new List<Enum>(uiTypeList);
            for (int i = 0; i < closeList.Count; i++)
            {
                Enum t = closeList[i];
                Close(t);
            }
            return true;
        }

       /// <summary>
        /// 用于ESC键
        /// </summary>
        public bool TryPop(Enum layerType)
        {
            List<Enum> uiTypeList = null;
            _uiLayerMap.TryGetValue(layerType, out uiTypeList);
            if (null == uiTypeList || uiTypeList.Count <= 0)
                return false;
            // The last list entry holds the highest index and so the highest depth in the layer,
            // so each call closes one board from the top.
            Enum t = uiTypeList[uiTypeList.Count - 1];
            return Close(t);
        }
 
        /// <summary>
        /// 查询最上层
        /// </summary>
        public UIBase GetUpWindow(Enum layerType)
        {
            List<Enum> uiTypeList = null;
            if (_uiLayerMap.TryGetValue(layerType, out uiTypeList) && uiTypeList.Count > 0)
            {
                // The top entry is the last one in the layer list; an unknown or empty layer gives
                // null.
                Enum uiType = uiTypeList[uiTypeList.Count - 1];
                return _curOpenBoards[uiType];
            }
            return null;
        }

        /// <summary>
        /// 是否是打开状态
        /// </summary>
        public bool IsOpen(Enum boardType)
        {
            return _curOpenBoards.ContainsKey(boardType);
        }

        /// <summary>
        /// 是否已打开
        /// </summary>
        /// <param name="boardType">界面类型</param>
        /// <param name="t">打开的UI实例</param>
        public bool IsOpen(Enum boardType, out UIBase t)
        {
            return IsOpen<UIBase>(boardType, out t);
        }

        /// <summary>
        /// 是否已打开
        /// </summary>
        /// <param name="boardType">界面类型</param>
        /// <param name="t">打开的UI实例</param>
        public bool IsOpen<T>(Enum boardType, out T t) where T : UIBase
        {
            // t stays null when the board is not open, and also when it is open but not of type T,
            // while the return value still reports true.
            t = null;
            var bOpen = IsOpen(boardType);
            if (bOpen)
            {
                t = _curOpenBoards[boardType] as T;
            }
            return bOpen;
        }

        /// <summary>
        /// 获取层级下窗口数量
        /// </summary>
        /// <param name="layerType">层级类型</param>
        public int LayerBoardCount(Enum layerType)
        {
            List<Enum> uiTypeList = null;
            // An unknown layer counts as zero and is not added to the map.
            if (_uiLayerMap.TryGetValue(layerType, out uiTypeList) && null != uiTypeList)
            {
                return uiTypeList.Count;
            }
            return 0;
        }

        /// <summary>
        /// 打开界面
        /// </summary>
        /// <param name="boardType">界面类型</param>
        public UIBase Open(Enum boardType)
        {
            return Open<UIBase>(boardType);
        }

        /// <summary>
        /// 打开界面
        /// </summary>
        /// <typeparam name="T">返回的界面类型</typeparam>
        /// <param name="boardType">界面类型</param>
        public T Open<T>(Enum boardType) where T : UIBase
        {
            // Unregistered types return null here, before anything is loaded.
            List<Enum> uiBoardTypeList = GetDepthList(boardType);
            if (null == uiBoardTypeList)
            {
                return default(T);
            }

            // A board already in the list keeps its slot, and a new one is appended on top. Its
            // depth comes from that slot: the third board in a layer gets (3 - 1) * UISPACE = 20
            // before the layer offset. For a board that is already open, the computed depth is
            // ignored.
            if (!uiBoardTypeList.Contains(boardType))
            {
                uiBoardTypeList.Add(boardType);
            }

            T board = Open<T>(boardType, (uiBoardTypeList.Count - 1) * UISPACE);
            // The slot is released only when loading failed and the type is not open. An
            // already-open board of another class returns null but keeps its slot.
            if (null == board && !_curOpenBoards.ContainsKey(boardType))
            {
                uiBoardTypeList.Remove(boardType);
            }
            return board;
        }

        /// <summary>
        /// Loads and shows a board at the given depth. If the board is already open, it returns the
        /// existing instance untouched, so its open event does not run again.
        /// </summary>
        private T Open<T>(Enum boardType, int depth) where T : UIBase
        {
            if (_curOpenBoards.ContainsKey(boardType))
            {
                return _curOpenBoards[boardType] as T;
            }

            UIResourceInfo uiResInfo = GetUIResInfo(boardType);
            // Registration, a resource path and a root are all required; otherwise it logs and
            // returns null.
            if (null == uiResInfo || string.IsNullOrEmpty(_path) || null == _root)
            {
                GameLog.LogError(GameLog.GameLogType.System, "[Error]UIManager::Open. UIManager is not initialize.");
                return null;
            }

            UIBase board = null;
            if (!_curOpenBoards.TryGetValue(boardType, out board))
            {
                // The asset path is the Init folder and the registered resource name joined by a
                // slash. The name is also passed to the loader on its own.
                string boardPath = string.Format("{0}/{1}", _path, uiResInfo.BoardResName);
                // If T is not on the prefab, LoadPrefab returns null and the open is abandoned, but
                // the instantiated object is left in the scene.
                board = LoadPrefab<T>(boardPath, uiResInfo.BoardResName);
                if (null == board)
                {
                    Debug.LogError(string.Format("[Error]{0}.Open<{1}>({2}, {3}). Not setting script!", typeof(UIManager).Name, typeof(T).Name, boardType, depth));                   
                    return null;
                }
                else
                {
                    // The clone is parented to the root and reset to unit scale and the registered
                    // position before it is recorded as open, so later depth updates can find it.
                    board.transform.SetParent(_root);
                    board.transform.localScale = Vector3.one;
                    board.transform.localPosition = uiResInfo.Position;
                    _curOpenBoards[boardType] = board;
                }
            }
            // Depth and the open event come after the board is recorded, so handlers run by
            // StartOpenEvent or UIChangeEvent already see it as open.
            board.Depth = depth + uiResInfo.LayerType.GetHashCode();

            board.StartOpenEvent();
            OnUIChange(boardType, true);

            GameLog.Log(GameLog.GameLogType.System, "Open UIBoardType:" + boardType);
            Summoner.Messenger<TriggerType, string>.Broadcast(GameTools.ToName(MsgName.NoviceGuide_Trigger), TriggerType.OpenBoard, boardType.ToString());


            return board as T;
           
        }

        /// <summary>
        /// Loads the prefab through ResourceManager, instantiates a clone and returns the T
        /// component on the clone's root object. A missing asset returns null without instantiating
        /// anything.
        /// </summary>
        public static T LoadPrefab<T>(string path, string boardName) where T : UnityEngine.Component
        {
            GameObject prefabResource = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<GameObject>(path, boardName);
            if (null == prefabResource)
            {
                return null;
            }
            GameObject prefab = UnityEngine.Object.Instantiate(prefabResource) as GameObject;
            return prefab.GetComponent<T>();
        }
        /// <summary>
        /// 添加布局信息
        /// </summary>
        private void AddResInfo(UIResourceInfo resInfo)
        {
            if (null == resInfo)
            {
                return;
            }

            // The first registration for a board type wins. Later ones for the same type are
            // ignored without a log, even if their resource name or layer differs.
            if (_boardTypeMap.ContainsKey(resInfo.BoardType))
            {
                return;
            }

            _boardTypeMap[resInfo.BoardType] = resInfo;
        }

        /// <summary>
        /// 获取UI布局信息
        /// </summary>
        private UIResourceInfo GetUIResInfo(Enum boardType)
        {
            UIResourceInfo resInfo = null;
            // Unregistered types are logged here and return null, which every caller treats as a
            // failed lookup.
            if (!_boardTypeMap.TryGetValue(boardType, out resInfo))
            {
                Debug.LogError("[Error]UIManager::GetUIResInfo. Unregistered UI resource information! UIBoardType = " + boardType);
            }
            return resInfo;
        }

        /// <summary>
        /// 注册
        /// </summary>
        public void RegisterUIPanel(Enum boardType, string boardResName, Enum layerType, Vector3 position)
        {
            // A type must be registered before Open, Close or CloseDepthAll can act on it; Init
            // need not come first.
            UIResourceInfo resInfo = new UIResourceInfo(boardType, boardResName, layerType, position);
            AddResInfo(resInfo);
        }
    }
}
