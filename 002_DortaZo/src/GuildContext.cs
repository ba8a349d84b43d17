/*
 * A binding context that holds a guild's icon name and name. Each plain string accessor reads or
 * writes its Property object, so views bound to that property see the same value.
 */
using EZData;
using UnityEngine;

public class GuildContext : Context
{
    // Variable(name : GuildIconName, type : string)
    private readonly Property<string> _privateGuildIconNameProperty = new Property<string>();
    public Property<string> GuildIconNameProperty { get { return _privateGuildIconNameProperty; } }
    public string GuildIconName { get { return GuildIconNameProperty.GetValue(); } set { GuildIconNameProperty.SetValue(value); } }

    // Variable(name : GuildName, type : string)
    private readonly Property<string> _privateGuildNameProperty = new Property<string>();
    public Property<string> GuildNameProperty { get { return _privateGuildNameProperty; } }
    public string GuildName { get { return GuildNameProperty.GetValue(); } set { GuildNameProperty.SetValue(value); } }
}
