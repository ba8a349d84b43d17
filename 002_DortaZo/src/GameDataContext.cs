/*
 * Holds one bindable property per DataType value, created once in the constructor and stored in
 * one of three maps chosen by value type. The typed getters and Set overloads route through two
 * generic helpers, so using a key through the wrong value type finds no entry: getters return
 * null, and setters log an error and change nothing. The named properties expose a few of these
 * entries for binding.
 */
using System;
using System.Collections.Generic;
using EZData;

/// <summary>
/// 玩家数据：每个DataType一个可绑定的Property，类型看名字的后缀：_S为string，_B为bool，其余（_I、_L以及GuildMemberLv）为int。
/// 数据的修改走GameMgr.GameDataChange，它会广播变化。
/// </summary>
public class GameDataContext : Context
{
    private readonly Dictionary<DataType, Property<int>> _intPropMap = new Dictionary<DataType, Property<int>>();
    private readonly Dictionary<DataType, Property<string>> _stringPropMap = new Dictionary<DataType, Property<string>>();
    private readonly Dictionary<DataType, Property<bool>> _boolPropMap = new Dictionary<DataType, Property<bool>>();

    public GameDataContext()
    {
        // Runs over every enum value once, and the name suffix picks the map. A name ending in
        // anything other than _S or _B becomes an int property, and each key is placed in one map
        // only.
        foreach (DataType type in Enum.GetValues(typeof(DataType)))
        {
            string name = type.ToString();
            if (type == DataType.None)
            {
                continue;
            }
            if (name.EndsWith("_S"))
            {
                // String properties start as the empty string rather than null.
                _stringPropMap[type] = new Property<string>(string.Empty);
            }
            else if (name.EndsWith("_B"))
            {
                _boolPropMap[type] = new Property<bool>();
            }
            else
            {
                _intPropMap[type] = new Property<int>();
            }
        }
    }

    #region Get/Set
    /// <summary>
    /// 不是int类型的数据返回null
    /// </summary>
    public Property<int> GetIntProp(DataType type)
    {
        return GetProp(_intPropMap, type);
    }

    /// <summary>
    /// 不是string类型的数据返回null
    /// </summary>
    public Property<string> GetStringProp(DataType type)
    {
        return GetProp(_stringPropMap, type);
    }

    /// <summary>
    /// 不是bool类型的数据返回null
    /// </summary>
    public Property<bool> GetBoolProp(DataType type)
    {
        return GetProp(_boolPropMap, type);
    }

    public void Set(DataType type, int value)
    {
        SetProp(_intPropMap, type, value);
    }

    public void Set(DataType type, string value)
    {
        SetProp(_stringPropMap, type, value);
    }

    public void Set(DataType type, bool value)
    {
        SetProp(_boolPropMap, type, value);
    }

    private static Property<T> GetProp<T>(Dictionary<DataType, Property<T>> propMap, DataType type)
    {
        Property<T> prop;
        // TryGetValue leaves prop null on a miss, which is how DataType.None and wrong-type keys
        // yield null.
        propMap.TryGetValue(type, out prop);
        return prop;
    }

    /// <summary>
    /// 类型不符时报错，不修改
    /// </summary>
    private static void SetProp<T>(Dictionary<DataType, Property<T>> propMap, DataType type, T value)
    {
        Property<T> prop = GetProp(propMap, type);
        if (prop == null)
        {
            // Example: Set(DataType.GuildName_S, 5) looks in the int map, finds nothing, and logs
            // "The type is not Int32! Type = GuildName_S".
            GameLog.LogError(GameLog.GameLogType.GAME, "[Error]GameDataContext::Set. The type is not " + typeof(T).Name + "! Type = " + type);
            return;
        }
        prop.SetValue(value);
    }
    #endregion

    #region Named properties
    /// <summary>
    /// 金币（绑定路径"Gold"）
    /// </summary>
    public Property<int> GoldProperty
    {
        // Looked up on every access, but the map entry is created once, so each call returns the
        // same Property instance.
        get { return GetIntProp(DataType.Gold_I); }
    }

    /// <summary>
    /// 竞技场（绑定路径"Arena"）
    /// </summary>
    public Property<int> ArenaProperty
    {
        get { return GetIntProp(DataType.Arena_I); }
    }

    /// <summary>
    /// 公会名字（绑定路径"GuildName"）
    /// </summary>
    public Property<string> GuildNameProperty
    {
        get { return GetStringProp(DataType.GuildName_S); }
    }

    /// <summary>
    /// 公会头像（绑定路径"GuildIcon"）
    /// </summary>
    public Property<string> GuildIconProperty
    {
        get { return GetStringProp(DataType.GuildIcon_S); }
    }
    #endregion
}
