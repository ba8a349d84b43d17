/*
 * Holds a simple message with a read-only name plus a body and a type that can be changed. The
 * shorter constructors chain to the full one with null body and type. ToString prints each part on
 * its own line, showing "null" for missing values.
 */
using System;

/// <summary>
/// 封装的简单消息.
/// </summary>
public class Message : IMessage
{
    private String _name;
    private String _type;
    private object _body;

    public Message(string name)
        : this(name, null, null)
    {
    }

    public Message(string name, object body)
        : this(name, body, null)
    {
    }

    public Message(string name, object body, string type)
    {
        this._name = name;
        this._body = body;
        this._type = type;
    }

    public override string ToString()
    {
        // For example, a message named "Open" with no body or type prints "Notification Name:
        // Open", "Body:null" and "Type:null".
        String msg = "Notification Name: " + Name;
        msg += "\nBody:" + ((Body == null) ? "null" : Body.ToString());
        msg += "\nType:" + ((Type == null) ? "null" : Type);
        return msg;
    }

    public virtual string Name
    {
        get { return _name; }
    }

    public virtual object Body
    {
        get { return _body; }
        set { _body = value; }
    }

    public virtual String Type
    {
        get { return _type; }
        set { _type = value; }
    }
}
