/*
 * Decides whether game functions are unlocked, using a table of Unlocking records keyed by id.
 * SetUnlockingData must be called first to load the table. GetFunctionIsOpen looks up a record,
 * checks its switch flag, then evaluates its condition string. That string holds ';'-separated
 * clauses of the form type:symbol:value, and every clause must pass. Each clause compares a value
 * read from GameMgr with the configured number.
 */
using UnityEngine;
using DortaZo;
using System;
using System.Collections.Generic;

public class FunctionOpenManager : Singleton<FunctionOpenManager>
{
    /// <summary>
    /// Filled only by SetUnlockingData; ids not in it count as unlocked.
    /// </summary>
    private Dictionary<string, Unlocking> UnlockingDictionary = new Dictionary<string, Unlocking>();
    private enum JudgeType
    {
        GuildLevel = 1,
        PlayerLevel = 2
    }

    private enum JudgeSymbol
    {
        GEQ = 1,
        LEQ = 2
    }

    public void SetUnlockingData(List<Unlocking> list)
    {
        UnlockingDictionary.Clear();
        foreach (var unlocking in list)
        {
            // Add throws on a duplicate id, so the list must not repeat an id.
            UnlockingDictionary.Add(unlocking.id, unlocking);
        }
    }

    private Unlocking GetUnlockingData(string id)
    {
        if (UnlockingDictionary.ContainsKey(id))
        {
            return UnlockingDictionary[id];
        }
        else
        {
            return null;
        }
    }

    public bool GetFunctionIsOpen(string functionOpenConditionID, bool isShowErrorTips = false)
    {
        Unlocking data = GetUnlockingData(functionOpenConditionID);
        if (data == null)
        {
            // Functions with no unlock record are treated as always open.
            return true;
        }
        // A disabled switch closes the function outright, with no condition check and no tips.
        if (!data.switchFlag) return false;

        bool isOk = ConditionsIsMeet_All(data.conditions);
        if (!isOk)
        {
            // The locked tip is shown only when the caller asks for it and the record has text for
            // it.
            if (isShowErrorTips && !string.IsNullOrEmpty(data.lockedTips))
            {
                MessageTips.Show(data.lockedTips.ToLanguage());
            }
        }
        return isOk;
    }
    /// <summary>
    /// 判断开启条件是不是都满足.多个
    /// </summary>
    /// <param name="conditionStrs">多个条件</param>
    /// <returns></returns>
    bool ConditionsIsMeet_All(string conditionStrs)
    {
        // An empty condition string means there are no requirements, so the function is open.
        if (string.IsNullOrEmpty(conditionStrs)) return true;

        String[] StrsArray = conditionStrs.Split(';');
        foreach (string conditionInfo in StrsArray)
        {
            // Stops at the first failing clause. For example, "2:1:10;1:1:3" needs player level >=
            // 10 and then the Arena_I value >= 3.
            if (!ConditionsIsMeet(conditionInfo))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    ///  1.判断开启条件是不是都满足  2.判断解锁条件是否满足
    /// </summary>
    /// <param name="conditionStr">单条判断 类型:大小:值</param>
    /// <returns></returns>
    bool ConditionsIsMeet(string conditionStr)
    {
        try
        {
            // 1.判断开启条件是不是都满足
            if (string.IsNullOrEmpty(conditionStr)) return true;
            // Example "2:1:10" parses to PlayerLevel, GEQ and 10, so it passes when Level_I >= 10.
            // Fewer than three parts or non-numeric text throws and is caught below.
            String[] strArray = conditionStr.Split(':');
            JudgeType judgeType = (JudgeType)int.Parse(strArray[0]);
            JudgeSymbol judgeSymbol = (JudgeSymbol)int.Parse(strArray[1]);
            int judgeValue = int.Parse(strArray[2]);

            // An unknown type number leaves this at 0, so the clause compares 0 with the
            // configured value.
            int compareValue = 0;
            switch (judgeType)
            {
                //4.2	玩家等级需求	需要的玩家等级		ExpLevel
                case JudgeType.PlayerLevel:
                    compareValue = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Level_I);
                    break;
                case JudgeType.GuildLevel:
                    compareValue = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Arena_I);
                    break;
                default:
                    break;
            }

            switch (judgeSymbol)
            {
                    //1	≥	大于等于
                case JudgeSymbol.GEQ:
                    return compareValue >= judgeValue;
                    //2	≤	小于等于
                case JudgeSymbol.LEQ:
                    return compareValue <= judgeValue;
                default:
                    break;

            }
        }
        catch (Exception e)
        {
            // Bad config is logged and the clause fails, which keeps the function locked.
            Debug.LogError("[Error]FunctionOpenManager::ConditionsIsMeet(string). System open condition config error! conditionInfo = " + conditionStr + "\n" + e);
            return false;
        }
        // Reached for an unknown symbol number; such a clause fails.
        return false;
    }
}
