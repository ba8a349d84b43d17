/*
 * Holds one head-portrait entry as bindable properties for the portrait list: an ID, an icon name
 * and a state. GetData builds an entry from a portrait ID plus new and unlocked flags, and fills
 * the icon name from the portrait table.
 */
using EZData;
using Summoner;

public class HeadPortraitItemContext : Context
{
    private readonly Property<int> _privateIDProperty = new Property<int>();
    public Property<int> IDProperty
    {
        get
        {
            return _privateIDProperty;
        }
    }

    public int ID
    {
        get
        {
            return IDProperty.GetValue();
        }
        set
        {
            IDProperty.SetValue(value);
        }
    }

    private readonly Property<string> _privateIconNameProperty = new Property<string>();
    public Property<string> IconNameProperty
    {
        get
        {
            return _privateIconNameProperty;
        }
    }

    public string IconName
    {
        get
        {
            return IconNameProperty.GetValue();
        }
        set
        {
            IconNameProperty.SetValue(value);
        }
    }

    /// <summary>
    /// The state is stored as an int property; the State accessor below casts it to and from
    /// HeadPortraitState.
    /// </summary>
    private readonly Property<int> _privateStateProperty = new Property<int>();
    public Property<int> StateProperty
    {
        get
        {
            return _privateStateProperty;
        }
    }

    public HeadPortraitState State
    {
        get
        {
            return (HeadPortraitState)StateProperty.GetValue();
        }
        set
        {
            StateProperty.SetValue((int)value);
        }
    }

    /// <summary>
    /// isNew wins over isUnlock: (true, false) and (true, true) both give New, (false, true) gives
    /// Unlock, and only (false, false) gives Locked.
    /// </summary>
    public static HeadPortraitItemContext GetData(int id, bool isNew, bool isUnlock)
    {
        HeadPortraitItemContext item = new HeadPortraitItemContext();
        item.ID = id;

        if (isNew)
        {
            item.State = HeadPortraitState.New;
        }
        else if(isUnlock)
        {
            item.State = HeadPortraitState.Unlock;
        }
        else
        {
            item.State = HeadPortraitState.Locked;
        }

        // A missing table row is logged and leaves an empty icon name rather than failing, so the
        // entry still appears in the list.
        var tdHPData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(id);
        if (tdHPData == null)
        {
            UnityEngine.Debug.LogError("[Error]PlayerHeadPortraitData::GetData.tdHPData is not exist! id = " + id);
            item.IconName = string.Empty;
        }
        else
        {
            item.IconName = tdHPData.IconName;
        }

        return item;
    }
}
