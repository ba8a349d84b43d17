/*
 * Ties event subscription to the object's lifetime: enabling calls Init and UpdateEvent(true),
 * while disabling or destroying calls UnInit and UpdateEvent(false), for subclasses to override.
 */
using UnityEngine;

namespace CUIFrame
{
    public class UIMonoBehaviour : MonoBehaviour
    {
        private void OnEnable()
        {
            Init();
        }
        private void OnDisable()
        {
            UnInit();
        }

        private void OnDestroy()
        {
            UnInit();
        }

        public virtual void Init()
        {
            UpdateEvent(true);
        }

        public virtual void UnInit()
        {
            UpdateEvent(false);
        }

        public virtual void UpdateEvent(bool isRegister)
        {

        }
    }
}
