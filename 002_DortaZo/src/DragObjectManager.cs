/*
 * Builds and controls a placement preview for each card. InitDragObjectManager copies the card ID
 * list and builds one preview per frame: translucent unit models, range prefabs and a DragObject
 * sized by GetSkillRadiu. Each preview is parked hidden and stored by card ID. Move shows a
 * preview at a map position, Clear hides it again, and CloseAndDestroyDragAll destroys the stored
 * objects and the manager's GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 是否能放置验证器
/// 用于在能放置时显示查看技能范围
/// </summary>
public class DragObjectManager : SingletonMonoBehaviour<DragObjectManager> {
    const float SceneHidePoint = int.MaxValue;

    Shader _alphaShader;

    /// <summary>
    /// 半透明模型的材质
    /// </summary>
    Shader AlphaShader {
        get {

            // The shader is looked up by name once and cached.
            return _alphaShader ?? (_alphaShader = Shader.Find("CTF/Alpha"));
        }

    }

    /// <summary>
    /// 保存对象的实例
    /// </summary>
    Dictionary<int, DragObject> _dragObjectMap = new Dictionary<int, DragObject>();

    /// <summary>
    /// 玩家类型
    /// </summary>
    public static PlayerTypeName PlayerType {

        get {

            // The player type is read from the own player data on every access.
            return Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().PlayerType;
        }
    }

    protected override void Init() {

        GameLog.Log(GameLog.GameLogType.EGameStart, $"DragObjectManager Init() ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~ T={System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffff")}");
        Singleton<UDataManage>.Instance.InitEvent();
    }

    public static void CloseAndDestroyDragAll() {

        GameLog.Log(GameLog.GameLogType.EGameStart, $"DragObjectManager CloseAndDestroyDragAll()~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~ T={System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffff")}");
        // Stored DragObject components are destroyed first, then the map is emptied and the
        // manager's GameObject is destroyed.
        foreach (var item in SingletonMonoBehaviour<DragObjectManager>.Instance._dragObjectMap) {
            if (null != item.Value) {
                Object.Destroy(item.Value);
            }
        }

        SingletonMonoBehaviour<DragObjectManager>.Instance._dragObjectMap.Clear();
        if (null != SingletonMonoBehaviour<DragObjectManager>.Instance) {

            Object.Destroy(SingletonMonoBehaviour<DragObjectManager>.Instance.gameObject);
        }
    }

    /// <summary>
    /// 根据卡牌ID列表，创建初始化技能预览器定义
    /// </summary>
    /// <param name="cardIDList"></param>
    public static void InitDragObjectManager(List<int> cardIDList) {
        // The list is copied because the coroutine reads it over several frames.
        var newList = new List<int>(cardIDList);

        SingletonMonoBehaviour<DragObjectManager>.Instance.StartCoroutine("InitDragObjects", newList);
    }

    IEnumerator InitDragObjects(List<int> cardIDList) {
        for (int i = 0; i < cardIDList.Count; i++) {
            int cardID = cardIDList[i];
            TD_CardsData cData = TD_CardsDataManage.Instance.GetTD_CardsData(cardID);
            // 脚印卡牌不创建采集范围
            if (cData != null && cData.CardType != (int)CardType.Mirroring) {
                GameObject dragObj = GetShowObject(cData);
                DragObject dragObject = dragObj.AddComponent<DragObject>();

                Vector2 radiu = GetSkillRadiu(cData);
                dragObject.SetInfo(radiu.x, radiu.y);
                dragObject.transform.parent = SingletonMonoBehaviour<DragObjectManager>.Instance.transform;
                dragObject.transform.position = Vector3.one * SceneHidePoint;
                dragObject.gameObject.SetActive(false);

                if (null != dragObject) {
                    // Dictionary.Add throws on a repeated card ID, which would end the coroutine.
                    _dragObjectMap.Add(cardID, dragObject);
                }

            }
            // One card is built per frame, spreading the creation cost.
            yield return 0;
        }

        yield return 0;
    }

    /// <summary>
    /// 取得范围大小
    /// _dis=1/2直径=半径=Range/1000f
    /// </summary>
    /// <param name="cData"></param>
    /// <returns></returns>
    public static Vector2 GetSkillRadiu(TD_CardsData cData) {
        // 取得召唤单元的数据
        if (cData == null) {
            return Vector2.zero;
        }

        Vector2 radiu = new Vector2();
        TD_UnitData unitData = TD_UnitDataManage.Instance.GetTD_UnitData(cData.SummonId);
        if (unitData == null) {
            return Vector2.zero;
        }

        // Unit type 1 uses its min range and range; any other type uses its first skill's
        // HarmRadius with x set to 0. Each value is divided by AppConst.RangeValue and doubled: if
        // RangeValue were 1000, a range of 3000 would give 6.
        if (unitData.Type == 1) {
            radiu.x = unitData.MinRange / AppConst.RangeValue * 2f;
            radiu.y = unitData.Range / AppConst.RangeValue * 2f;
            return radiu;
        }

        TD_SkillData sData = TD_SkillDataManage.Instance.GetTD_SkillData(unitData.SkillId1);
        if (sData == null) {
            return Vector2.zero;
        }
        radiu.x = 0;
        radiu.y = sData.HarmRadius / AppConst.RangeValue * 2f;
        return radiu;

    }

    /// <summary>
    /// 移动预览器的位置
    /// </summary>
    /// <param name="mapPos"></param>
    public static void Move(int cardID, Vector3 mapPos) {
        // Nothing is moved while there is no battle camera.
        if (null == GameTools.BattleCam) {
            return;
        }
        if (SingletonMonoBehaviour<DragObjectManager>.Instance._dragObjectMap.ContainsKey(cardID)) {
            DragObject dObj = SingletonMonoBehaviour<DragObjectManager>.Instance._dragObjectMap[cardID];
            dObj.gameObject.SetActive(true);
            dObj.transform.position = mapPos;

            // PositionChange is called after the position is set, so it sees the new location.
            dObj.PositionChange();
        }
    }

    /// <summary>
    /// 放卡时 卡牌清除此预览器
    /// </summary>
    /// <param name="cardID"></param>
    public static void Clear(int cardID) {

        if (SingletonMonoBehaviour<DragObjectManager>.Instance._dragObjectMap.ContainsKey(cardID)) {

            DragObject dObj = SingletonMonoBehaviour<DragObjectManager>.Instance._dragObjectMap[cardID];
            dObj.transform.position = Vector3.one * SceneHidePoint;
            dObj.gameObject.SetActive(false);

            dObj.CancelPositionChange();
        }
    }

    /// <summary>
    /// 模型配置规则：
    /// 1.单位的模型  1|po1|po2|po3
    /// 2.攻击范围    2|cardData.FrameAttackArea
    /// 3.格挡范围    3|cardData.FrameBoxArea
    /// </summary>
    /// <param name="cardData"></param>
    /// <returns></returns>
    static GameObject GetShowObject(TD_CardsData cardData) {

        GameObject panel = new GameObject($"CardID:{cardData.CardID}_UnitID:{cardData.SummonId}_FromModelInfo:{cardData.FrameModelInfo}");
        Transform parent = panel.transform;

        // FrameModelInfo is split by Separator[1] into entries, and each entry by Separator[0]
        // into a type ID and a name. Entries with fewer than two parts are skipped, and an
        // unparsable type becomes 0, which matches no branch.
        string[] infos = cardData.FrameModelInfo.Split(AppConst.Separator[1]);
        int infosLen = infos.Length;
        for (int i = 0; i < infosLen; i++) {
            string[] infoBase = infos[i].Split(AppConst.Separator[0]);

            if (infoBase.Length < 2) continue;

            int typeID;
            int.TryParse(infoBase[0], out typeID);

            if (typeID == 1) { // model
                // Type 1 ignores the entry's name and takes the model name from GetDropModelName.
                CreateModelObj(cardData, GameTools.GetDropModelName(cardData), parent);

            } else if (typeID == 2) { // attackArea
                // Types 2 and 3 load Prefab/Battle/SkillRange/ plus the entry's name and centre it
                // on the preview root.
                CreateAttackArea(infoBase[1], parent);

            } else if (typeID == 3) { // boxArea
                CreateBoxArea(infoBase[1], parent);
            }
        }

        return panel;
    }

    static void GetFromInfo(TD_CardsData cardData, out string attackName, out string boxName, out string modelName) {

        attackName = string.Empty;
        boxName = string.Empty;
        modelName = string.Empty;


    }

    static void CreateAttackArea(string attackAreaName, Transform parent) {

        var area = GameTools.CreateObject("Prefab/Battle/SkillRange/" + attackAreaName, attackAreaName);
        area.transform.parent = parent;
        area.transform.localPosition = Vector3.zero;
    }

    static void CreateBoxArea(string boxAreaName, Transform parent) {

        var area = GameTools.CreateObject("Prefab/Battle/SkillRange/" + boxAreaName, boxAreaName);
        area.transform.parent = parent;
        area.transform.localPosition = Vector3.zero;
    }

    static void CreateModelObj(TD_CardsData cardData, string modelName, Transform parent) {

        // One model copy is placed at each summon position.
        List<Vector3> posList = GetModelPosList(cardData);
        int posListLen = posList.Count;
        for (int i = 0; i < posListLen; i++) {
            GameObject go = GetModelObject(modelName);
            Transform goTrans = go.transform;
            goTrans.parent = parent;
            goTrans.localPosition = posList[i];

        }
    }

    /// <summary>
    /// 创建的模型使用半透明材质
    /// </summary>
    static GameObject GetModelObject(string modelName) {

        string modelNameA = "Player_A_" + modelName;
        GameObject model = GameTools.CreateObject("Prefab/Character/" + modelNameA, modelNameA);
        SkinnedMeshRenderer[] meshs = model.GetComponentsInChildren<SkinnedMeshRenderer>();
        if (meshs != null) {
            int meshLen = meshs.Length;
            for (int i = 0; i < meshLen; i++) {
                // Renderer.material gives each renderer its own material instance, so the shader
                // change affects only this preview model.
                meshs[i].material.shader = SingletonMonoBehaviour<DragObjectManager>.Instance.AlphaShader;
            }
        }

        return model;
    }

    static List<Vector3> GetModelPosList(TD_CardsData cardData) {

        List<Vector3> posList = new List<Vector3>();
        if (cardData == null) {
            // A null card yields a single position at the origin.
            posList.Add(Vector3.zero);
            return posList;
        }

        // Positions come from the card's SummonPos and SummonRadiu strings, laid out for the own
        // player's type.
        return GameTools.SinCosStr2PointList(cardData.SummonPos, cardData.SummonRadiu, PlayerType);

    }
}
