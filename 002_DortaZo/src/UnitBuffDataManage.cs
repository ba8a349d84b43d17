/*
 * Manages the buffs on one unit, stored in that unit's data as UnitBuffDataDictionary (buff id to
 * buff) and GroupDictionary (group to buff id). Adding a buff first removes any buff of the same
 * group. Update counts lifetimes down each frame and removes expired buffs. BuffFunction
 * recomputes the unit's move, attack, charge and rate values from the remaining buffs, enables or
 * disables the unit and asks the display to refresh. TargetDamage adds skill buffs here and
 * removes charge buffs after a charged hit.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitBuffDataManage
{
    private UBaseAI _AI;

    /// <summary>
    /// Scratch lists reused by DelChargeBuffData and Update: keys are gathered while enumerating
    /// and removed afterwards, since removing during enumeration would throw.
    /// </summary>
    private List<int> delID = new List<int>();
    private List<int> delGroup = new List<int>();

    public UnitBuffDataManage(UBaseAI ai)
    {
        _AI = ai;
    }

    public void AddUnitBuffData(int buffID)
    {
        // Ids of 0 or below mean no buff, so callers can pass a skill's AddBuff unchecked; a new
        // buff is applied to the unit at once.
        if (buffID > 0)
        { 
            UnitBuffData ubData = new UnitBuffData();
            ubData.BuffID = buffID;
            AddUnitBuffData(ubData, true);
        }
    }

    public void AddUnitBuffData(UnitBuffData data, bool Fun = false)
    {
        if (data != null)
        {
            // LifeTime is in milliseconds, so 3000 becomes 3.0 seconds.
            data.CurrentTime = data.BuffData.LifeTime / 1000f;
            data.IfDel = false;
            // Removing the group's buff first stops both Add calls from throwing: re-adding the
            // same buff replaces it and restarts its timer.
            DelGroupBuffData(data.BuffData.Group);
            _AI.Data.UnitBuffDataDictionary.Add(data.BuffID, data);
            _AI.Data.GroupDictionary.Add(data.BuffData.Group, data.BuffID);
            // With Fun false, the caller must run BuffFunction for the new buff to take effect.
            if (Fun)
            {
                BuffFunction();
            }
        }
    }

    public void DelChargeBuffData()
    {
        KeyValuePair<int, UnitBuffData> buffItem;
        UnitBuffData data;
        for (Dictionary<int, UnitBuffData>.Enumerator it = _AI.Data.UnitBuffDataDictionary.GetEnumerator(); it.MoveNext(); )
        {
            buffItem = it.Current;
            data = buffItem.Value;
            // Each buff whose table row is flagged Charge is removed; BuffFunction then runs only
            // if something was removed.
            if (data.BuffData.Charge)
            {
                delID.Add(buffItem.Key);
            }
        }

        int delCount = delID.Count;
        if (delCount > 0)
        {
            for (int i = 0; i < delCount; i++)
            {
                _AI.Data.UnitBuffDataDictionary.Remove(delID[i]);
            }
            delID.Clear();
            BuffFunction();
        }
    }

    private void DelGroupBuffData(int groupID)
    {
        // A group with no entry is a no-op.
        if (_AI.Data.GroupDictionary.ContainsKey(groupID))
        {
            _AI.Data.UnitBuffDataDictionary.Remove(_AI.Data.GroupDictionary[groupID]);
            _AI.Data.GroupDictionary.Remove(groupID);
        }
    }

    public void Clear()
    {
        _AI.Data.UnitBuffDataDictionary.Clear();
        _AI.Data.GroupDictionary.Clear();
    }

    public void Update()
    {
        KeyValuePair<int, UnitBuffData> buffItem;
        UnitBuffData data;
        for (Dictionary<int, UnitBuffData>.Enumerator it = _AI.Data.UnitBuffDataDictionary.GetEnumerator(); it.MoveNext(); )
        {
            buffItem = it.Current;
            data = buffItem.Value;
            // Each buff loses the frame's time; one that reaches zero is removed by its group and
            // then by its id.
            data.CurrentTime -= Time.deltaTime;
            if (data.CurrentTime <= 0)
            {
                delGroup.Add(data.BuffData.Group);
                delID.Add(buffItem.Key);
            }
        }

        int delCount = delGroup.Count;
        if (delCount > 0)
        {
            for (int i = 0; i < delCount; i++)
            {
                DelGroupBuffData(delGroup[i]);
            }
            delGroup.Clear();
        }

        delCount = delID.Count;
        if (delCount > 0)
        {
            for (int i = 0; i < delCount; i++)
            {
                _AI.Data.UnitBuffDataDictionary.Remove(delID[i]);
            }
            delID.Clear();
            // Unit values are recomputed only when at least one buff expired.
            BuffFunction();
        }
    }

    /// <summary>
    /// 刷新Buff属性集
    /// </summary>
    public void BuffFunction()
    {
        // Defaults before folding in buffs: free to move and attack, not charged, both rates 1.
        _AI.Data.Move = true;
        _AI.Data.Attack = true;
        _AI.Data.Charge = false;
        _AI.Data.RunRate = 1f;
        _AI.Data.AttackRate = 1f;
        KeyValuePair<int, UnitBuffData> buffItem;
        for (Dictionary<int, UnitBuffData>.Enumerator it = _AI.Data.UnitBuffDataDictionary.GetEnumerator(); it.MoveNext(); )
        {
            buffItem = it.Current;
            UnitBuffData data = buffItem.Value;
            // Any single buff that forbids moving or attacking overrides all others.
            if (data.BuffData.MoveForbid == 1)
            {
                _AI.Data.Move = false;
            }
            if (data.BuffData.AtkForbid == 1)
            {
                _AI.Data.Attack = false;
            }
            if (data.BuffData.Charge)
            {
                _AI.Data.Charge = true;
            }
            // Rate factors multiply, e.g. buffs of 1.2 and 0.5 give an attack rate of 0.6.
            _AI.Data.AttackRate *= data.GetBuffAttr((int)BuffAttr.AttackRate);
            _AI.Data.RunRate *= data.GetBuffAttr((int)BuffAttr.RunRate);
        }
        // The unit is enabled only when it may move; then the display is told, by unit id, to
        // refresh its buff view.
        _AI.SetEnable(_AI.Data.Move);
        ReflectManager.Invoke<UCommonDisplayAPI>(UCommonDisplayFunName.UpdateBuff, new object[] { _AI.Data.ID });
    }

    /// <summary>
    /// Product of every buff's factor for attr; 1 when the unit has no buffs.
    /// </summary>
    public float GetAttr(int attr)
    {
        float attrValue = 1f; 
        KeyValuePair<int, UnitBuffData> buffItem;
        for (Dictionary<int, UnitBuffData>.Enumerator it = _AI.Data.UnitBuffDataDictionary.GetEnumerator(); it.MoveNext(); )
        {
            buffItem = it.Current;
            attrValue *= buffItem.Value.GetBuffAttr(attr);
        }
        return attrValue;
    }
}
