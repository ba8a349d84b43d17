// Stand-in for the touch-gesture plug-in: EasyTouch, turning the mouse into touch, tap and drag events.
using UnityEngine;

/// <summary>
/// Samples the mouse once a frame: a press starts a touch on the object under the pointer; a move
/// while pressed (or on the release frame) is a drag; a release with no move is a simple tap. A
/// press and release between two frames is a tap; a drag needs a frame between press, move and
/// release. The first subscription creates the object that carries this component when none
/// exists.
/// </summary>
public class EasyTouch : MonoBehaviour
{
    public delegate void GestureHandler(Gesture gesture);

    private static EasyTouch _instance;
    private static GestureHandler _touchStart;
    private static GestureHandler _simpleTap;
    private static GestureHandler _dragStart;
    private static GestureHandler _drag;
    private static GestureHandler _dragEnd;

    private bool _pressed;
    private bool _moved;
    private Vector3 _lastPosition;
    private GameObject _picked;

    public static event GestureHandler On_TouchStart { add { Ensure(); _touchStart += value; } remove { _touchStart -= value; } }
    public static event GestureHandler On_SimpleTap { add { Ensure(); _simpleTap += value; } remove { _simpleTap -= value; } }
    public static event GestureHandler On_DragStart { add { Ensure(); _dragStart += value; } remove { _dragStart -= value; } }
    public static event GestureHandler On_Drag { add { Ensure(); _drag += value; } remove { _drag -= value; } }
    public static event GestureHandler On_DragEnd { add { Ensure(); _dragEnd += value; } remove { _dragEnd -= value; } }

    private static void Ensure()
    {
        if (_instance == null)
        {
            GameObject go = new GameObject("EasyTouch");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<EasyTouch>();
        }
    }

    private void Awake()
    {
        _instance = this;
    }

    private void Update()
    {
        bool held = Input.GetMouseButton(0);
        Vector3 position = Input.mousePosition;
        if (!_pressed && (held || Input.GetMouseButtonDown(0)))
        {
            _pressed = true;
            _moved = false;
            _picked = Input.pointerTarget;
            Raise(_touchStart, position);
        }
        else if (_pressed && position != _lastPosition)
        {
            if (!_moved)
            {
                _moved = true;
                Raise(_dragStart, position);
            }
            Raise(_drag, position);
        }
        if (_pressed && !held)
        {
            _pressed = false;
            Raise(_moved ? _dragEnd : _simpleTap, position);
        }
        _lastPosition = position;
    }

    private void Raise(GestureHandler handler, Vector3 position)
    {
        if (handler != null)
        {
            Gesture gesture = new Gesture();
            gesture.pickedObject = _picked;
            gesture.position = position;
            handler(gesture);
        }
    }
}
