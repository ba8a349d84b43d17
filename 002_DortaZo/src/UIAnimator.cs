/*
 * Fires the Animator trigger named _playAnimationName whenever the object receives an OnClick
 * message.
 */
using UnityEngine;

public class UIAnimator : MonoBehaviour
{
    [SerializeField]
    private Animator _animator;

    [SerializeField]
    private string _playAnimationName;

    private void OnClick()
    {
        _animator.SetTrigger(_playAnimationName);
    }
}
