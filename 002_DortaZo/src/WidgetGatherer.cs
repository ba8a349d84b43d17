/*
 * Passes one data object to every WidgetBehavior it holds. SetInfo(data) binds each of them.
 * SetInfo(null) calls UnInit on each instead and leaves Data at its previous value.
 */
using UnityEngine;

public class WidgetGatherer : MonoBehaviour
{
    #region Fields
	#endregion

    #region Properties

    public IWidgetDataBase Data { get; private set; }
    #endregion

    #region PublicMethods

    private void Awake()
    {
        // Uses the serialized list when set; otherwise it collects the behaviours from this object
        // and all its children.
        if (null == _behaviorList || _behaviorList.Length <= 0)
        {
            _behaviorList = gameObject.GetComponentsInChildren<WidgetBehavior>();
        }
    }

    public void SetInfo(IWidgetDataBase data)
    {
        if (null == data)
        {
            foreach (var behavior in _behaviorList)
            {
                behavior.UnInit();
            }

            return;
        }

        Data = data;
        foreach (var behavior in _behaviorList)
        {
            behavior.SetInfo(Data);
        }
    }

    #endregion

    #region PrivateMethods

    [SerializeField]
    private WidgetBehavior[] _behaviorList;

    #endregion
}
