/*
 * Abstract base for chat entries, each of which redraws its own timestamp display when
 * RefreshTimer is called.
 */
using UnityEngine;

public abstract class ChatBase : MonoBehaviour {

    #region Public Methord

    public abstract void RefreshTimer();

    #endregion
}
