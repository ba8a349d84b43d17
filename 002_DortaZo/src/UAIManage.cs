/*
 * Keeps every live unit AI, keyed by its data ID, and steps them once per frame. New AIs wait in a
 * pending dictionary and join the active one at the start of the next Update, so adding an AI
 * never changes a dictionary that is being looped over. Update first merges the pending AIs, then
 * refreshes steering forces, then ticks each AI and collects the ones flagged for deletion. Those
 * are removed from the map data, from this manager and from UDataManage only after the loop ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class UAIManage : Singleton<UAIManage>
{
    /// <summary>
    /// Active AIs that Update ticks and that the battle-end and show/hide methods change.
    /// </summary>
    private Dictionary<int, UBaseAI> UAIDictionary = new Dictionary<int, UBaseAI>();
    /// <summary>
    /// AIs added through AddUAI; they join the active dictionary at the next Update.
    /// </summary>
    private Dictionary<int, UBaseAI> AddUAIDictionary = new Dictionary<int, UBaseAI>();
    /// <summary>
    /// Deletions collected during one Update, because removing during the foreach would break the
    /// enumerator.
    /// </summary>
    private List<UBaseAI> delID = new List<UBaseAI>();

    public UAIManage()
    { }

    /// <summary>
    /// Returns false for null or for an ID already in either dictionary, so each ID is held once;
    /// adding ID 5 twice before an Update gives true, then false.
    /// </summary>
    public bool AddUAI(UBaseAI ai)
    {
        bool isSuccess = false;

        if (ai != null && !UAIDictionary.ContainsKey(ai.Data.ID) && !AddUAIDictionary.ContainsKey(ai.Data.ID))
        {
            AddUAIDictionary.Add(ai.Data.ID, ai);
            isSuccess = true;
        }

        return isSuccess;
    }

    /// <summary>
    /// Looks in the active dictionary first, then the pending one, so an AI added this frame can
    /// already be found; returns null if neither has it.
    /// </summary>
    public UBaseAI GetUAI(int id)
    {
        UBaseAI result = null;

        if (UAIDictionary.ContainsKey(id))
        {
            UAIDictionary.TryGetValue(id, out result);
        }
        else if (AddUAIDictionary.ContainsKey(id))
        {
            AddUAIDictionary.TryGetValue(id, out result);
        }

        return result;
    }

    /// <summary>
    /// Removes the ID only from these dictionaries; it does not touch the map data or UDataManage
    /// as Update's deletion pass does.
    /// </summary>
    public void DelUAI(int id)
    {
        if (UAIDictionary.ContainsKey(id))
        {
            UAIDictionary.Remove(id);
        }
        else if (AddUAIDictionary.ContainsKey(id))
        {
            AddUAIDictionary.Remove(id);
        }
    }

    public void Clear()
    {
        UAIDictionary.Clear();
        AddUAIDictionary.Clear();
        delID.Clear();
    }

    public void Update()
    {
        // AddUAI checks both dictionaries, so merging here cannot hit a duplicate key.
        if (AddUAIDictionary.Count > 0)
        {
            foreach (KeyValuePair<int, UBaseAI> kvp in AddUAIDictionary)
            {
                UAIDictionary.Add(kvp.Key, kvp.Value);
            }

            AddUAIDictionary.Clear();
        }

        // Runs once per frame, after the merge and before any AI is ticked.
        Singleton<UDataManage>.Instance.UpdateStreeringForce();

        foreach (KeyValuePair<int, UBaseAI> kvp in UAIDictionary)
        {
            UBaseAI ai = kvp.Value;

            if (ai != null)
            {
                ai.Update();
            }

            if (ai.IfDel)
            {
                delID.Add(ai);
            }
        }

        int delCount = delID.Count;

        if (delCount > 0)
        {
            for (int i = 0; i < delCount; i++)
            {
                UBaseAI ai = delID[i];
                int id = ai.Data.ID;
                // Each flagged AI is taken out of the map data, the active dictionary and
                // UDataManage, all by its data ID.
                Singleton<BattleMapDataManage>.Instance.DelBattleMapData(ai.Data);

                UAIDictionary.Remove(id);
                Singleton<UDataManage>.Instance.DelUData(id);
            }

            delID.Clear();
        }
    }

    /// <summary>
    /// Only living AIs change: units of pType go to Die when delLoseUnit is true, and all others go
    /// to None; pending AIs are not changed.
    /// </summary>
    public void SetBattleEndAIState(bool delLoseUnit, PlayerTypeName pType)
    {
        foreach (KeyValuePair<int, UBaseAI> kvp in UAIDictionary)
        {
            UBaseAI ai = kvp.Value;

            if (!ai.Data.IsDie())
            {
                if (delLoseUnit && ai.Data.Player == pType)
                {
                    ai.SetAIState(UnitState.Die, true);
                }
                else
                {
                    ai.SetAIState(UnitState.None, true);
                }
            }
        }
    }

    /// <summary>
    /// Like SetAllAIShowModel, this skips dead units and AIs still pending.
    /// </summary>
    public void SetAllAIShowUI(bool isShow)
    {
        foreach (KeyValuePair<int, UBaseAI> kvp in UAIDictionary)
        {
            UBaseAI ai = kvp.Value;

            if (!ai.Data.IsDie())
            {
                ai.ShowUI(isShow);               
            }
        }
    }

    public void SetAllAIShowModel(bool isShow)
    {
        foreach (KeyValuePair<int, UBaseAI> kvp in UAIDictionary)
        {
            UBaseAI ai = kvp.Value;

            if (!ai.Data.IsDie())
            {
                ai.ShowModel(isShow);
            }
        }
    }
}
