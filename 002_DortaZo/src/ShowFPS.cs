/*
 * Counts frames over half-second windows of unscaled real time and draws the last average in a
 * label.
 */
using UnityEngine;

/// <summary>
/// 在屏幕左上角显示帧率（Config.ShowFPS打开时加到主相机上）
/// </summary>
public class ShowFPS : MonoBehaviour
{
    /// <summary>
    /// 统计间隔（秒）
    /// </summary>
    private const float UpdateInterval = 0.5f;

    private float _lastInterval;
    private int _frames;
    private float _fps;

    void Start()
    {
        _lastInterval = Time.realtimeSinceStartup;
        _frames = 0;
    }

    void Update()
    {
        ++_frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow >= _lastInterval + UpdateInterval)
        {
            // Example: 31 frames in 0.52 seconds show 59.62; until the first window ends the label
            // reads 0.00.
            _fps = _frames / (timeNow - _lastInterval);
            _frames = 0;
            _lastInterval = timeNow;
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 200, 30), "FPS: " + _fps.ToString("f2"));
    }
}
