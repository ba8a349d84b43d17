/*
 * Drives the material colour of every child renderer once per frame. The base colour is the frozen
 * or the normal colour. A hit flashes from the hit colour back to that base. When ConfineTo is set
 * and no hit is running, the model instead flickers from the flicker colour to the base over each
 * cycle. SetModelColor remembers the last colour it applied, so materials are only written when
 * the target colour changes.
 */
using System;
using UnityEngine;

/// <summary>
/// Model变色
/// </summary>
public class ModelColorChange : MonoBehaviour
{
    public bool Frozen = false;

    /// <summary>
    /// 范围
    /// </summary>
    public bool ConfineTo = false;
    [SerializeField]
    private Color _modelColor = Color.black;
    [SerializeField]
    private string _colorName = "_Color1";

    [SerializeField]
    private Color _normalColor = Color.black;

    [SerializeField]
    private Color _frozenColor = Color.blue;

    [SerializeField]
    private Color _hitColor = Color.red;

    [SerializeField]
    private Color _flickerColor = Color.white;

    /// <summary>
    /// Length of one flicker cycle, and also how long a hit stays in the hit branch of Update.
    /// </summary>
    [SerializeField]
    private float _flickerTime = 0.4f;

    /// <summary>
    /// Time for the hit colour to fade fully into the base colour.
    /// </summary>
    [SerializeField]
    private float _hitOnceTime = 0.2f;

    private float _currenthitTime;

    private bool _hit;

    public bool Hit
    {
        get
        {
            return _hit;
        }
        set
        {
            // The timer resets even when the value is unchanged, so a repeated hit restarts the
            // flash.
            _currenthitTime = 0;
            if (_hit == value)
                return;
            _hit = value;

        }
    }

    private Renderer[] _renderer;

    public Renderer[] Renderer
    {
        get
        {
            // Found once and cached, so renderers added under this object later are not included.
            if (_renderer == null)
                _renderer = GetComponentsInChildren<Renderer>();
            return _renderer;
        }
    }

    private void SetModelColor(Color color)
    {
        if (_modelColor == color)
            return;

        if (Renderer != null)
        {
            for (int i = 0; i < Renderer.Length; i++)
            {
                // Renderers named Base_shadow keep their colour; Renderer.material gives each
                // renderer its own material instance.
                if (null != Renderer[i] && null != Renderer[i].material && !string.Equals(Renderer[i].name, "Base_shadow"))
                    Renderer[i].material.SetColor(_colorName, color);
            }
        }
        _modelColor = color;
    }

    public Color CurrentColor
    {
        get
        {
            return Frozen ? _frozenColor : _normalColor;
        }
    }
    private void Update()
    {

        if (Renderer == null)
            return;
        if (Hit && _currenthitTime < _flickerTime)
        {
            _currenthitTime += Time.deltaTime;
            // With the defaults (fade 0.2, cycle 0.4), at 0.1s the rate is 0.5, halfway to base;
            // from 0.2s it holds the base until 0.4s.
            float rate = _currenthitTime / _hitOnceTime;
            rate = Mathf.Clamp01(rate);
            SetModelColor(Color.Lerp(_hitColor, CurrentColor, rate));
        }
        else if (ConfineTo)
        {
            // Sawtooth over each cycle: at Time.time 1.1 with a 0.4 cycle, 0.3/0.4 gives rate
            // 0.75.
            float rate = (Time.time % _flickerTime) / _flickerTime;
            rate = Mathf.Clamp01(rate);
            SetModelColor(Color.Lerp(_flickerColor, CurrentColor, rate));
            Hit = false;
        }
        else
        {
            Hit = false;
            SetModelColor(CurrentColor);
        }
    }
}
