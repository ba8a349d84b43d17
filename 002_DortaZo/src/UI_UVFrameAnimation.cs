/*
 * Plays a sprite-sheet animation on a UITexture by stepping its uvRect across an XTile by YTile
 * grid of equal cells. Init derives the cell size, the frame count and the time per frame.
 * Changing any of the three properties reruns Init. Update waits until the per-frame time has
 * built up, then shows the next cell, wrapping to the first cell after the last.
 */
using UnityEngine;
/// <summary>
/// UI上播放UV动画
/// </summary>
[RequireComponent(typeof(UITexture))]
public class UI_UVFrameAnimation : MonoBehaviour
{
    /// <summary>
    /// 贴图
    /// </summary>
    UITexture _texture;
    /// <summary>
    /// 速度
    /// </summary>
    float _speed;
    float _width;
    float _height;
    int _count;
    float _currentTime = 0;
    int _index;
    /// <summary>
    /// x分量
    /// </summary>
    [SerializeField, SetProperty("XTile")]
    private int _xTile = 4;
    /// <summary>
    /// y分量
    /// </summary>
    [SerializeField, SetProperty("YTile")]
    private int _yTile = 4;
    /// <summary>
    /// 循环次数
    /// </summary>
    [SerializeField, SetProperty("Cycles")]
    private float _cycles = 1;
    public int XTile
    {
        get { return _xTile; }
        set
        {
            _xTile = value;
            Init();
        }
    }
    public int YTile
    {
        get { return _yTile; }
        set
        {
            _yTile = value;
            Init();
        }
    }
    public float Cycles
    {
        get { return _cycles; }
        set
        {
            _cycles = value;
            Init();
        }
    }
    public UITexture Texture { get { if (null == _texture) { _texture = GetComponent<UITexture>(); } return _texture; } }
    void Init()
    {
        _width = 1.0f / XTile;
        _height = 1.0f / YTile;
        _count = XTile * YTile;
        // For example, 4×4 tiles with Cycles 1 give 16 frames of 1/16 = 0.0625 seconds each, so
        // one pass takes about Cycles seconds.
        _speed = Cycles / _count;
        Texture.uvRect = new Rect(0f, 0f, _width, _height);
    }
    void Start()
    {
        Init();
    }

    void Update()
    {
        if (_currentTime < _speed)
        {
            _currentTime = _currentTime + UnityEngine.Time.deltaTime;
            return;
        }
        _currentTime = 0;
        _index = (_index < _count) ? _index : 0;
        // Cells run left to right, then move up a row. For example, index 5 on a 4-wide grid is
        // column 1, row 1, at offset (0.25, 0.25).
        float _offsetX = (_index % _xTile) * _width;
        float _offsetY = (_index / _xTile) * _height;
        Texture.uvRect = new Rect(_offsetX, _offsetY, _width, _height);
        _index++;
    }
}
