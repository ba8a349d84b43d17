/*
 * Drives one card slot in the battle hand. SetInfo pulls the card for a slot index from
 * BattleCardDataManager and fills the icon, cost, name, level and weather marker. Energy messages
 * drive a cost countdown fill, a one-shot ready sound and a rotation tween at full energy.
 * EasyTouch handlers let the player tap, long-press or drag the card. Dragging it up past a zero
 * line shrinks and fades it, syncs the placement preview to the map and, on release, tries
 * DropCard. Init subscribes the touch and message handlers, and UnInit unsubscribes them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Summoner;
using CUIFrame;

public class BattleCardItem : UIMonoBehaviour {
    /// <summary>
    /// Setting a position to this value parks the widget far outside any camera view, hiding it
    /// without deactivating the GameObject.
    /// </summary>
    const float SceneHidePoint = int.MaxValue;

    [SerializeField]
    public UISprite _icon;
    [SerializeField]
    public UISprite _mirroringMask;
    [SerializeField]
    public UISprite _countDown;
    [SerializeField]
    public UILabel _costLbl;
    [SerializeField]
    public UILabel _nameLbl;
    /// <summary>
    /// Slot index passed to BattleCardDataManager. It stays -1 until SetInfo assigns one.
    /// </summary>
    int _index = -1;
    /// <summary>
    /// Holds GetCardData's return value. It shows the mirroring mask, adds one to the countdown
    /// cost and triggers the warning on touch.
    /// </summary>
    bool _isMirroring;
    TD_CardsData _cardData;
    TweenRotation _tweenRotation;
    /// <summary>
    /// Latch for the ready sound: it plays once when energy reaches the cost and is re-armed
    /// whenever energy drops below it.
    /// </summary>
    bool _playSound = true;


    [SerializeField]
    Transform _zeroPosition;

    [SerializeField]
    Transform _rootTransform;

    UIWidget _slotWidget;

    [SerializeField]
    GameObject _dragInfoRoot;
    [SerializeField]
    UILabel _infCostLabel;
    [SerializeField]
    UILabel _infoNameLabel;
    [SerializeField]
    UILabel _infoLevelLabel;

    [SerializeField]
    Transform _startTransform;

    [SerializeField]
    int _normalDepth = 10;
    [SerializeField]
    int _moveDepth = 35;

    /// <summary>
    /// Offset from the card to the touch point at touch start, so a dragged card keeps the spot
    /// where it was grabbed under the finger.
    /// </summary>
    Vector3 _deltaPosition = Vector2.zero;

    [SerializeField]
    UISprite _weather;

    Vector3 _normalPos = Vector3.zero;


    public override void Init() {
        ResetSlotDisplay(false, Vector3.one * SceneHidePoint, Vector3.zero);

        _dragInfoRoot.SetActive(false);

        AddTouchEvent();

        PlayEnergyIsFullAnimation(false);

        Messenger.AddListener(GameTools.ToName(MsgName.BattleCardDataManager_LastCardChange), LastCardChangeEvent);
        Messenger<float>.AddListener(GameTools.ToName(MsgName.BattleBoard_EnerayValueChange), EnerayValueChangeEvent);

        SetEvent();
    }

    public override void UnInit() {
        RemoveTouchEvent();

        Messenger.RemoveListener(GameTools.ToName(MsgName.BattleCardDataManager_LastCardChange), LastCardChangeEvent);
        Messenger<float>.RemoveListener(GameTools.ToName(MsgName.BattleBoard_EnerayValueChange), EnerayValueChangeEvent);
    }

    private void SetEvent() {

        // The long-press handler receives true when the press begins and false when it ends. The
        // info tip is shown at the card's position and cleared on release.
        UIEventListener.Get(this.gameObject).onLongPress = delegate (GameObject go, bool state) {


            if (state) {

                CardInfoTipsBoard.Show(this.transform.position, _cardData.CardID, 58);
            } else {

                CardInfoTipsBoard.Clear();
            }
        };
    }

    #region Event

    void LastCardChangeEvent() {

        // Only mirroring slots re-read their data when the last card changes. They are redrawn in
        // place without the fly-in animation.
        if (_isMirroring) {
            SetInfo(_index, false);
        }
    }

    void EnerayValueChangeEvent(float enerayValue) {
        RefreshUI(enerayValue);

        // An energy of 10 or more counts as full here, matching the 0–10 scale of BattleEnergyBar.
        if (enerayValue >= 10f) {
            PlayEnergyIsFullAnimation(true);
        } else {
            PlayEnergyIsFullAnimation(false);
        }
    }
    #endregion


    public void SetInfo(int slotIndex, bool isMove) {

        _index = slotIndex;

        // With isMove the GoOn fly-in is played; otherwise the slot snaps back to its place at
        // full scale. Card data is loaded afterwards in both cases.
        if (isMove) {

            this.StartCoroutine("GoOn");
        } else {

            ResetSlotDisplay(true, Vector3.zero, Vector3.one);
        }

        // GetCardData fills _cardData through the out parameter, and its return value becomes the
        // mirroring flag.
        _isMirroring = SingletonMonoBehaviour<BattleCardDataManager>.Instance.GetCardData(_index, out _cardData);
        if (_cardData == null) {
            // An empty slot is hidden and parked again, even after the fly-in or snap just above.
            ResetSlotDisplay(false, Vector3.one * SceneHidePoint, Vector3.zero);
            return;

        }

        _mirroringMask.gameObject.SetActive(_isMirroring);

        _icon.spriteName = _cardData.Icon;
        _countDown.fillAmount = 0;

        int cost = BattleCardDataManager.GetCardCost(_isMirroring, _cardData);

        // A cost of zero or less is shown as "?".
        _costLbl.text = cost > 0 ? cost.ToString() : "?";
        _nameLbl.text = GameTools.ToLanguage(_cardData.Name);
        _nameLbl.color = Color.green;

        _infoNameLabel.text = _nameLbl.text;
        _infoLevelLabel.text = string.Format(GameTools.ToLanguage("LevelText"), _cardData.Level);

        InitWeather();
    }

    void InitWeather() {
        EventsData lastEvent = Singleton<EventsDataManage>.Instance.LastEventData;
        if (lastEvent != null) {
            SetWeather(lastEvent.TDEventsData.EventObjCastType, lastEvent.TDEventsData.EventIcon);
        } else {
            SetWeather(EventObjCastTypeName.NONE, string.Empty);
        }
    }

    /// <summary>
    /// 刷新UI
    ///     更新当前卡牌能量消耗倒计时
    /// </summary>
    /// <param name="enerayValue">当前能量值</param>
    public void RefreshUI(float enerayValue) {
        if (_cardData == null) {

            _countDown.fillAmount = 0;
            return;
        }

        // 这是当前能量值 / cost
        // 100% - 要计算的结果 = fillAmout   
        // 结果 = 当前能量值 / cost

        // 当前卡牌的对冲费用
        float cost = !_isMirroring ? _cardData.Cost : _cardData.Cost + 1;

        // Example: energy 3 against cost 4 gives value 0.75, so fill 0.25 remains. Any energy of 4
        // or more gives fill 0.
        float value = Mathf.Clamp01(enerayValue / cost);


        _countDown.fillAmount = 1 - value;

        if (enerayValue < cost) {
            _playSound = true;
        }

        if (enerayValue >= cost && _playSound) {
            GameTools.PlayCommonConfigSound("Sound_UI_Battle_CardReady");

            _playSound = false;
        }
    }

    /// <summary>
    /// 	放卡结束后的操作
    /// </summary>
    void DragEnd() {
        // 卡牌清除预览器
        DragObjectManager.Clear(_cardData.CardID);

        // Zero local position returns the card to its slot when the drop is not made.
        Vector3 localPositon = Vector3.zero;
        // 放卡
        if (GetLerpValue() <= 0 && SingletonMonoBehaviour<BattleCardDataManager>.Instance.DropCard(this.transform, _index)) {
            localPositon = Vector3.one * SceneHidePoint;

        }

        ResetSlotDisplay(true, localPositon, Vector3.one);
        // The slot is unselected whether or not the drop succeeded.
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.UnselectDragCardSlot(_index);

    }

    protected TweenRotation TweenRotation {
        get {
            if (null == _tweenRotation) {
                _tweenRotation = _rootTransform.GetComponent<TweenRotation>();
            }
            return _tweenRotation;
        }
    }

    public void PlayEnergyIsFullAnimation(bool isPlayer) {
        // Disabling the tween leaves the root at its last angle, so the rotation is reset to
        // identity when the animation stops.
        this.TweenRotation.enabled = isPlayer;
        if (!isPlayer) {
            _rootTransform.transform.rotation = Quaternion.identity;
        }
    }

    #region 处理点击

    public UIWidget SlotWidget {
        get {
            if (null == _slotWidget) {
                _slotWidget = this.GetComponent<UIWidget>();
            }
            return _slotWidget;
        }
    }

    void AddTouchEvent() {

        // These EasyTouch events are static and every card slot subscribes, so each handler checks
        // that the touched object lies under this card.
        EasyTouch.On_TouchStart += On_TouchStart;
        EasyTouch.On_Drag += On_Drag;
        EasyTouch.On_DragEnd += On_DragEnd;
        EasyTouch.On_SimpleTap += On_SimpleTap;
    }

    void RemoveTouchEvent() {

        EasyTouch.On_TouchStart -= On_TouchStart;
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_DragEnd -= On_DragEnd;
        EasyTouch.On_SimpleTap -= On_SimpleTap;
    }

    void On_SimpleTap(Gesture gesture) {
        // 检测暂停状态
        if (SingletonMonoBehaviour<BattleManager>.Instance.Pause) {
            return;
        }

        // IsChildOf is also true for the card's own transform, so tapping the root itself counts.
        if (null != gesture.pickedObject && gesture.pickedObject.transform.IsChildOf(this.gameObject.transform)) {

            SingletonMonoBehaviour<BattleCardDataManager>.Instance.OnClickCardSlot(_index);

        }

    }

    void On_TouchStart(Gesture gesture) {
        // 检测暂停状态
        if (SingletonMonoBehaviour<BattleManager>.Instance.Pause) {
            return;
        }

        if (null != gesture.pickedObject && gesture.pickedObject.transform.IsChildOf(this.gameObject.transform)) {

            Vector3 touchWorldPosition = gesture.GetTouchToWorldPoint(gesture.pickedObject.transform.position);

            _deltaPosition = touchWorldPosition - this.transform.position;
            // 选中当前卡牌

            SetDepth(_moveDepth);
            // Touching a mirroring card while there is no last card data still selects the slot
            // but shows a warning tip.
            SingletonMonoBehaviour<BattleCardDataManager>.Instance.SelectDragCardSlot(_index);

            if (_isMirroring && SingletonMonoBehaviour<BattleCardDataManager>.Instance.LastCardData == null) {
                MessageTips.Show(LocalizationManager.GENERAL_BATTLE_WARNNING_MIROR);
            }
        }

    }

    void On_Drag(Gesture gesture) {
        // 检测暂停状态
        if (SingletonMonoBehaviour<BattleManager>.Instance.Pause) {

            return;
        }
        if (gesture == null || null == gesture.pickedObject || null == this.gameObject) {

            return;
        }

        if (gesture.pickedObject.transform.IsChildOf(this.gameObject.transform)) {

            // The value returned is 1 at the slot's height and falls to 0 toward the zero line. It
            // drives the card's scale and alpha, so the card shrinks and fades as it is dragged up
            // and vanishes past the line.
            float value = GetLerpValue();

            SlotWidget.transform.localScale = Vector3.one * value;
            SlotWidget.alpha = value;

            Vector3 touchWorldPosition = gesture.GetTouchToWorldPoint(SlotWidget.transform.position);

            SlotWidget.transform.position = touchWorldPosition - _deltaPosition;

            // Past the line the cost info is shown and the placement preview is synced to the
            // card. Before the line, the preview for this card is hidden.
            _dragInfoRoot.SetActive(value <= 0);

            if (value <= 0) {
                SingletonMonoBehaviour<BattleCardDataManager>.Instance.SyncModelPos(_index, this.transform);
            } else {
                DragObjectManager.Clear(_cardData.CardID);
            }

            CardInfoTipsBoard.Clear();
        }
    }

    float GetLerpValue() {

        Vector3 rootPosition = _rootTransform.position;
        // Example with the zero line above the root: root y 0, zero y 2 and card y 1 give
        // totalFactor -2, cardFactor -1 and value 0.5. A card at y 3 is above the line and is
        // forced to 0.
        float totalFactor = rootPosition.y - _zeroPosition.position.y;
        float cardFactor = SlotWidget.transform.position.y - _zeroPosition.position.y;
        float value = cardFactor / totalFactor;
        value = Mathf.Clamp01(value);

        value = SlotWidget.transform.position.y > _zeroPosition.position.y ? 0 : value;

        return value;
    }

    void On_DragEnd(Gesture gesture) {

        if (null != gesture && null != gesture.pickedObject && null != this.gameObject && gesture.pickedObject.transform.IsChildOf(this.gameObject.transform)) {
            DragEnd();
        }
    }
    #endregion

    void SetDepth(int depth) {
        SlotWidget.depth = depth;

        UIWidget[] widgets = SlotWidget.GetComponentsInChildren<UIWidget>();

        for (int i = 0; i < widgets.Length; i++) {
            // GetComponentsInChildren includes SlotWidget itself, so it ends at depth + 0. The
            // other widgets stack above it in hierarchy order, keeping the dragged card's parts
            // ordered above other cards.
            widgets[i].depth = depth + i;
        }
    }

    /// <summary>
    /// 	重置样式
    /// </summary>
    /// <param name="isDisplay">If set to <c>true</c> is display.</param>
    void ResetSlotDisplay(bool isDisplay, Vector3 localPosition, Vector3 localScale) {

        SlotWidget.transform.localScale = localScale;

        SlotWidget.transform.localPosition = localPosition;

        SlotWidget.alpha = isDisplay ? 1f : 0f;

        _dragInfoRoot.SetActive(false);
        // The drag info is parked off-screen as well as deactivated.
        _dragInfoRoot.transform.position = Vector3.one * SceneHidePoint;

        SetDepth(_normalDepth);
    }


    /// <summary>
    /// While the drag info is visible, the cost label is rebuilt every frame from the live energy
    /// value.
    /// </summary>
    private void Update() {
        float currEnergyValue = SingletonMonoBehaviour<BattleCardDataManager>.Instance.EnergyValue;

        // 放卡信息计算当前费用
        if (_dragInfoRoot.activeSelf && null != _cardData) {
            int cost = BattleCardDataManager.GetCardCost(_isMirroring, _cardData);

            // NGUI inline colour tags pick one colour when energy covers the cost and another when
            // it does not.
            string color = currEnergyValue >= cost ? "[00ff00]{0}/{1}[-]" : "[ff0000]{0}/{1}[-]";
            // Energy is capped at the cost and truncated. Example: 7.6 against cost 5 shows 5/5,
            // and 3.4 shows 3/5.
            currEnergyValue = Mathf.Min(currEnergyValue, cost);
            _infCostLabel.text = string.Format(color, (int)currEnergyValue, cost);
        }
    }

    #region 进场动画

    /// <summary>
    /// 从发牌按钮到卡牌盘指定区域动画
    /// </summary>
    IEnumerator GoOn() {
        // 动画开始时：屏幕外 - 1
        ResetSlotDisplay(true, Vector3.one * SceneHidePoint, Vector3.zero);

        float time = 0f;
        float playTime = 0.3f;

        // 设置深度值
        SetDepth(_moveDepth);

        while (time < playTime) {
            time += Time.deltaTime;

            float value = time / playTime;

            // Over 0.3 s the card moves from the deal-button transform to the slot root while its
            // scale grows from 0.3 to 1. Lerp clamps, so it lands exactly on the root.
            this.transform.position = Vector3.Lerp(_startTransform.position, _rootTransform.position,
                                                    value);

            this.transform.localScale = Vector3.one * Mathf.Lerp(0.3f, 1f, value);

            yield return 0;
        }

        // 恢复深度值
        SetDepth(_normalDepth);

        yield return 0;
    }
    #endregion

    Vector3 NormalPos {

        get {
            // The root's local position is captured on first read, and later selections offset
            // from that stored value.
            if (!isInitPos) {
                isInitPos = true;
                _normalPos = _rootTransform.localPosition;
            }
            return _normalPos;
        }
    }


    bool isInitPos = false;
    /// <summary>
    /// 选中后动画处理
    /// </summary>
    /// <param name="isSelect"></param>
    public void Select(bool isSelect) {
        // A selected card is raised 10 units above its stored rest position; deselecting puts it
        // back.
        _rootTransform.localPosition = isSelect ? NormalPos + Vector3.up * 10f : NormalPos;
    }



    public void SetWeather(EventObjCastTypeName type, string spriteName) {
        // NONE hides the marker. Any other type shows it only when the card's EventCastTypes list
        // contains that type.
        if (type == EventObjCastTypeName.NONE) {
            _weather.gameObject.SetActive(false);
            return;
        }

        _weather.gameObject.SetActive(IsAffected(type));
        _weather.spriteName = spriteName;
    }

    bool IsAffected(EventObjCastTypeName type) {
        return GetEventTypeList().Contains(type);
    }

    List<EventObjCastTypeName> GetEventTypeList() {
        List<EventObjCastTypeName> typeList = new List<EventObjCastTypeName>();
        // EventCastTypes is parsed with StringParseTools. Integers that are not defined values of
        // EventObjCastTypeName are dropped.
        StringParseTools eventStrList = StringParseTools.Get(_cardData.EventCastTypes);
        for (int i = 0; i < eventStrList.Count(1); i++) {
            int value = eventStrList.QueryInt(i);
            if (System.Enum.IsDefined(typeof(EventObjCastTypeName), value)) {
                typeList.Add((EventObjCastTypeName)value);
            }

        }

        return typeList;

    }

}
