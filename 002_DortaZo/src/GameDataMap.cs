/*
 * Stores game objects that carry an integer ID, keyed by that ID. Each change broadcasts a message
 * with the affected ID under the event name given to the constructor. Listeners then read the data
 * back through GetData, GetDataList or GetDataIDList. SetDic swaps in a whole dictionary and
 * broadcasts 0 instead of a single ID.
 */
using System;
using System.Collections.Generic;

public class GameDataMap
{
    private Dictionary<int, object> _dataMap = new Dictionary<int, object>();

    public GameDataMap(String _changeEventName)
    {
        ChangeEventName = _changeEventName;
    }

    public string ChangeEventName { get; private set; }

    public void Clear()
    {
        _dataMap.Clear();
    }

    public bool Contains(int id)
    {
        return _dataMap.ContainsKey(id);
    }

    public void SetData<T>(T data) where T : IWithID
    {
        if (data != null)
        {
            // Setting an existing ID overwrites it, so each ID holds one entry.
            _dataMap[data.ID] = data;
        }
        Summoner.Messenger<int>.Broadcast(ChangeEventName, data.ID);
    }

    public void SetDic(Dictionary<int, object> data)
    {
        // Stores the caller's dictionary itself, so later changes to it show up here.
        _dataMap = data;
        Summoner.Messenger<int>.Broadcast(ChangeEventName, 0);
    }

    public void TestNotfy<T>(T data) where T : IWithID
    {
        Summoner.Messenger<int>.Broadcast(ChangeEventName, data.ID);
    }

    public void RemoveData(int id)
    {
        _dataMap.Remove(id);
        Summoner.Messenger<int>.Broadcast(ChangeEventName, id);
    }

    public List<int> GetDataIDList()
    {
        List<int> result = new List<int>();
        foreach (KeyValuePair<int, object> item in _dataMap)
        {
            // Reads the ID from each stored value, which therefore must implement IWithID.
            result.Add(((IWithID)item.Value).ID);
        }
        return result;
    }

    public List<T> GetDataList<T>() where T : IWithID
    {
        List<T> result = new List<T>();
        foreach (KeyValuePair<int, object> item in _dataMap)
        {
            // The cast throws if a stored value is not a T.
            result.Add((T) item.Value);
        }
        return result;
    }
    public T GetData<T>(int id) where T : IWithID
    {
        object data;
        if (!_dataMap.TryGetValue(id, out data))
        {
            // A missing ID is logged, and the cast then yields the default of T, or throws for a
            // value-type T.
            GameLog.LogError(GameLog.GameLogType.MyError, "[Error]GameDataMap::GetData. Data is not exist! DataID = " + id);
        }

        return (T) data;
    }
}
