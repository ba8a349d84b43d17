/*
 * Implements a two-position toggle button. Each click flips the state between Left and Right,
 * notifies OnChange subscribers, and redraws the button. Redrawing moves the background sprite
 * onto the chosen side's label, copies that label's text into the button name, and swaps the
 * sprite. Awake fills any empty sprite name from the background's current sprite, so Start can
 * draw the initial state.
 */
using UnityEngine;
using System;

public class LeftRightBtn : MonoBehaviour
{
    [SerializeField]
    private string _rightSpriteName;
    [SerializeField]
    private string _leftSpriteName;
    [SerializeField]
    private UILabel _leftPosLabel;
    [SerializeField]
    private UILabel _rightPosLabel;
    [SerializeField]
    private UILabel _btnNameLabel;
    [SerializeField]
    private UISprite _btnBackground;
    [SerializeField]
    private StateType _currentState;
    
    public Action<StateType> OnChange;

    public StateType CurrentState
    {
        get { return _currentState; }
        // Setting the property always fires OnChange and redraws, even when the value is
        // unchanged. Assigning _currentState directly skips both.
        set { _currentState = value; ValueChange(); }
    }

    void Awake()
    {
        if (string.IsNullOrEmpty(_rightSpriteName))
        {
            _rightSpriteName = _btnBackground.spriteName;
        }
        if (string.IsNullOrEmpty(_leftSpriteName))
        {
            _leftSpriteName = _btnBackground.spriteName;
        }
    }

    void Start()
    {
        Refresh();

    }

    public enum StateType
    {
        Left,
        Right,
    }

    void OnClick()
    {
        CurrentState = CurrentState == StateType.Right ? StateType.Left : StateType.Right;
    }

    private void ValueChange()
    {
        // OnChange runs before Refresh, so a handler that reads the button labels still sees the
        // previous side.
        if (OnChange != null)
        {
            OnChange(CurrentState);
        }
        Refresh();
    }

    private void Refresh()
    {
        if (CurrentState == StateType.Right)
        {
            _btnNameLabel.text = _rightPosLabel.text;
            _btnBackground.transform.localPosition = _rightPosLabel.transform.localPosition;

            _btnBackground.spriteName = _rightSpriteName;
        }
        else
        {
            _btnNameLabel.text = _leftPosLabel.text;
            _btnBackground.transform.localPosition = _leftPosLabel.transform.localPosition;
            _btnBackground.spriteName = _leftSpriteName;
        }
    }
}
