/*
 * Base for widgets bound to an IWidgetDataBase. SetInfo stores the data and then calls the
 * subclass's Refresh, which reads _data. UnInit lets each subclass hide or reset itself.
 */
using UnityEngine;

public abstract class WidgetBehavior : MonoBehaviour
{
    #region Fields

    protected IWidgetDataBase _data;
    #endregion

    #region Properties
    #endregion

    #region PublicMethods
    public virtual void SetInfo(IWidgetDataBase data)
    {
        // Stored before Refresh because every Refresh reads _data.
        _data = data;
        Refresh();
    }

    public abstract void UnInit();
    #endregion

    #region PrivateMethods

    protected abstract void Refresh();

    #endregion
}
