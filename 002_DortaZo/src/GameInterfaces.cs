/*
 * Declares shared interfaces for a message-command layer: IController maps message names to
 * command types and views, ICommand runs on an IMessage, and IView receives messages. Alongside
 * these sit small contracts for clearing, refreshing, IDs, visibility, widget data, and shopping
 * and update panels.
 */
using System;
using System.Collections.Generic;

public interface ICardInfo
{
    CardInfoType Type { get; }

    string Icon { get; }

    string Info { get; }

    string Value { get; }

    string AddValue { get; }
}

public interface IClear
{
    void Clear();
}

public interface ICommand
{
    void Execute(IMessage message);
}

public interface IController
{
    /// <summary>
    /// RegisterCommand takes a Type paired with a message name rather than an ICommand instance,
    /// while the view methods take an IView with an array of names.
    /// </summary>
    void RegisterCommand(string messageName, Type commandType);

    void RegisterViewCommand(IView view, string[] commandNames);

    void RemoveCommand(string messageName);

    void RemoveViewCommand(IView view, string[] commandNames);

    bool HasCommand(string messageName);

    void ExecuteCommand(IMessage message);
}

public interface IMessage
{
    string Name { get; }

    object Body { get; set; }

    string Type { get; set; }

    /// <summary>
    /// ToString is redeclared here although every object already has one, so the inherited or
    /// overridden method satisfies it.
    /// </summary>
    string ToString();
}

public interface IMoneySlotData
{
    string TitleName { get; set; }

    string SpriteName { get; set; }

    string BuyMoneyTypeName { get; set; }

    string ObtainMoneyTypeName { get; set; }

    int Price { get; set; }

    int ObtainValue { get; set; }
}

public interface IRefresh
{
    void Refresh();
}

public interface IShoppingArea
{
    void Close();

    List<ObjectData> ShoppingCardDataList { get; }

    List<ObjectData> ShoppingMonthlyCardDataList { get; }

    List<ObjectData> ShoppingChestsDataList { get; }

    List<MallMoneyData> ShoppingGemsDataList { get; }

    List<MallMoneyData> ShoppingGoldDataList { get; }
}

/// <summary>
/// Internal, so only code in this assembly can implement or use it. RefreshUI takes a
/// RefreshUpdatePanelEventName plus any number of arguments.
/// </summary>
internal interface IUpdabePanel
{
    void RefreshUI(RefreshUpdatePanelEventName eventName, params object[] args);

    void ShowMessageBox(string contentStr, string confirmBtnName, string cancelBtnName, Action confirmEvent, Action cancelEvent);

    void Close();
}

public interface IView
{
    void OnMessage(IMessage message);
}

public interface IVisibilityBinding
{
    bool Visible { get; }

    bool ObjectVisible { get; }

    bool ComponentVisible { get; }

    void InvalidateParent();
}

public interface IWidgetDataBase
{
    object GetProp(string propName);

    object[] GetProps(string[] propName);

    void OnEvent(string eventName);

    object ID { get; }
}

public interface IWithID
{
    int ID { get; }
}
