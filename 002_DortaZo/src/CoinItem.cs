/*
 * Fills one shop row for buying currency and plays a gain effect when that purchase succeeds.
 * SetInfo stores the MallMoneyData, then fills the name, price, cost icon and item icon, the drop
 * text, the price color, an optional effect prefab and the activity flag, in that order. While the
 * component is enabled it listens to both the gems and the gold purchase messages. ShowGetEffect
 * reacts only when the broadcast ID matches the stored data's GemID, so SetInfo must run before a
 * purchase can show anything.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 商城金币购买Item脚本
/// </summary>
public class CoinItem : MonoBehaviour
{

    /// <summary>
    /// Folder prefix joined with data.IconName to form the icon's resource path in SetInfo.
    /// </summary>
    private const string _texturePath = "Textures/Icon/";

    /// <summary>
    /// Folder prefix joined with data.EffectName to form the effect prefab path in SetEffect.
    /// </summary>
    private const string _effectPath = "Prefab/Effect/UI/";

    [SerializeField]
    private UILabel _nameLabel;
    [SerializeField]
    private UITexture _iconTexture;
    [SerializeField]
    private UILabel _priceLabel;
    [SerializeField]
    private UISprite _coinTypeSprite;
    [SerializeField]
    private UILabel _dropInfoLabel;
    [SerializeField]
    private GameObject _activityFlag;
    [SerializeField]
    private UIPanel _viewPanel;
    

    /// <summary>
    /// Set only by SetInfo. It stays null until then, which makes ShowGetEffect ignore every
    /// message.
    /// </summary>
    MallMoneyData _itemData ;

    /// <summary>
    /// Subscribes on enable and unsubscribes with the same names and handler in OnDisable, so a
    /// disabled row receives no purchase messages.
    /// </summary>
    void OnEnable()
    {
        Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.ShoppingArea_GemsBuy), ShowGetEffect);
        Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.ShoppingArea_GoldBuy), ShowGetEffect);
    }

    void OnDisable()
    {
        Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.ShoppingArea_GemsBuy), ShowGetEffect);
        Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.ShoppingArea_GoldBuy), ShowGetEffect);
    }

    void ShowGetEffect(int id)
    {
        // Every enabled row hears every purchase broadcast, and only the row whose data's GemID
        // equals the bought ID goes on.
        if (_itemData == null || id != _itemData.GemID)
            return;
        // Which of the two messages arrived doesn't matter here. The currency comes from the
        // data's GetMoneyType, and types other than Gold and Gems play nothing.
        switch (_itemData.GetMoneyType)
        {
            case ItemDropType.Gold:
            {
                // Passes the current total, the amount gained and the price label's world position
                // to GameMgr's PlayGetEffect.
                int CurrentGoldcount = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I);
                SingletonMonoBehaviour<GameMgr>.Instance.PlayGetEffect(DataType.Gold_I, CurrentGoldcount, _itemData.GetMoneyCount, _priceLabel.transform.position);
                break;
            }
            case ItemDropType.Gems:
            {
                int CurrentGemscount = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gems_I);
                SingletonMonoBehaviour<GameMgr>.Instance.PlayGetEffect(DataType.Gems_I, CurrentGemscount, _itemData.GetMoneyCount, _priceLabel.transform.position);
                break;
            }
            default:
                break;
        }
        
    }


    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public void SetInfo(MallMoneyData data)
    {
        // A null argument returns early and keeps the previous data and display.
        if (data == null)
            return;
        _itemData = data;
        _nameLabel.text = data.TitleName;
        _priceLabel.text = data.PriceCount.ToString();
        _coinTypeSprite.spriteName = GameTools.ToMoneyIconName_M(data.CostMoneyType);
        // Loads the icon from _texturePath plus IconName. On failure the error is logged and the
        // previous texture stays.
        Texture2D texture2D = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<Texture2D>(_texturePath + data.IconName, data.IconName);
        if (null == texture2D)
            GameLog.LogError(GameLog.GameLogType.UI, "[Error]CoinItem::SetInfo.iconTexture is null! iconName = " + data.IconName);
        else
            _iconTexture.mainTexture = texture2D;
        SetDropInfo(data);
        SetPriceColor(data);
        SetEffect(data);
        SetActivityFlagItem(data);
    }

    /// <summary>
    /// 设置广告图片
    /// </summary>
    public void SetActivityFlag(MallMoneyData data, bool isActivity)
    {
        data.IsActiveityItem = false;
        SetActivityFlagItem(data);
    }

    /// <summary>
    /// 设置广告图片
    /// </summary>
    void SetActivityFlagItem(MallMoneyData data)
    {
        _activityFlag.gameObject.SetActive(data.IsActiveityItem);
    }

    /// <summary>
    /// 设置特效
    /// </summary>
    /// <param name="data"></param>
    void SetEffect(MallMoneyData data)
    {
        // No effect name means no effect. Otherwise the prefab is loaded from _effectPath plus the
        // name.
        string effectName = data.EffectName;
        if (string.IsNullOrEmpty(effectName))
            return;
        UISortBehavior effectSort = GameTools.LoadPrefab<UISortBehavior>(_effectPath + effectName, effectName);
        if (null == effectSort)
        {
            GameLog.LogError(GameLog.GameLogType.UI, "[Error]CoinItem::SetEffect. effectSort is null!");
            return;
        }
        // Ties the effect to _viewPanel and the icon texture for sorting. It is then parented
        // under the icon at its origin with unit scale, so it sits over the icon.
        effectSort.InitPanel(_viewPanel);
        effectSort.backWidget = _iconTexture;
        Transform effectTsf = effectSort.transform;
        effectTsf.parent = _iconTexture.transform;
        effectTsf.localPosition = Vector3.zero;
        effectTsf.localScale = Vector3.one;
    }

    /// <summary>
    /// 设置掉落源信息
    /// </summary>
    /// <param name="data"></param>
    void SetDropInfo(MallMoneyData data)
    {
        TD_ItemData itemData = TD_ItemDataManage.Instance.GetTD_ItemData(data.GemID);
        if (itemData == null)
        {
            Debug.LogError("[Erroe]ShoppingBoxBoard::Show data is not exist!");
            return;
        }
        Dictionary<int, string> dropList = itemData.GetDropInfo();
        // Each entry overwrites the label, so the label ends with the value of the last entry
        // enumerated. An empty dictionary leaves the old text.
        foreach(var drop in dropList)
        {
            _dropInfoLabel.text = drop.Value;
        }
    }

    /// <summary>
    /// 设置价格颜色
    /// </summary>
    void SetPriceColor(MallMoneyData data)
    {
        // Only gem-priced items are recolored: red when the player's gems are below the price (for
        // example 80 gems against a price of 100), otherwise white.
        if (data.CostMoneyType == ItemDropType.Gems)
            _priceLabel.color = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gems_I) < data.PriceCount ? Color.red : Color.white;
    } 
}
