/*
 * Routes each message by its Name through two separate maps. A registered command type is created
 * and run first, then every view registered for that name gets the message. A name may have a
 * command, views, both or neither; with neither, ExecuteCommand does nothing.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 消息控制器：消息名对应一个命令类型和关注该消息的View。
/// Registering a command name again replaces the earlier command type.
/// </summary>
public class Controller : Singleton<Controller>, IController
{
    private readonly Dictionary<string, Type> _commandMap = new Dictionary<string, Type>();

    private readonly Dictionary<string, List<IView>> _viewMap = new Dictionary<string, List<IView>>();

    public void RegisterCommand(string messageName, Type commandType)
    {
        _commandMap[messageName] = commandType;
    }

    public void RegisterViewCommand(IView view, string[] commandNames)
    {
        for (int i = 0; i < commandNames.Length; i++)
        {
            List<IView> views;
            if (!_viewMap.TryGetValue(commandNames[i], out views))
            {
                views = new List<IView>();
                _viewMap.Add(commandNames[i], views);
            }
            // The Contains check keeps a view from being called twice for one message when it
            // registers the same name again.
            if (!views.Contains(view))
            {
                views.Add(view);
            }
        }
    }

    public void RemoveCommand(string messageName)
    {
        _commandMap.Remove(messageName);
    }

    public void RemoveViewCommand(IView view, string[] commandNames)
    {
        for (int i = 0; i < commandNames.Length; i++)
        {
            List<IView> views;
            if (_viewMap.TryGetValue(commandNames[i], out views))
            {
                // The list stays in the map even when it becomes empty, and removing a view that
                // was never registered does nothing.
                views.Remove(view);
            }
        }
    }

    public bool HasCommand(string messageName)
    {
        return _commandMap.ContainsKey(messageName);
    }

    /// <summary>
    /// 先执行消息名对应的命令，再把消息交给关注它的View
    /// </summary>
    public void ExecuteCommand(IMessage message)
    {
        Type commandType;
        if (_commandMap.TryGetValue(message.Name, out commandType))
        {
            // A new command object is built for every message, so no state carries over between
            // messages. The type needs a public parameterless constructor and must implement
            // ICommand, or this line throws.
            ICommand command = (ICommand)Activator.CreateInstance(commandType);
            command.Execute(message);
        }
        List<IView> views;
        if (_viewMap.TryGetValue(message.Name, out views))
        {
            // A view may unregister while handling the message, so a copy is walked.
            foreach (IView view in views.ToArray())
            {
                view.OnMessage(message);
            }
        }
    }
}
