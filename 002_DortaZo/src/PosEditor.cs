/*
 * Lets a user place numbered marker cylinders on a flat disc by clicking, drag them, and read
 * their positions as text. Pressing on any collider except the disc selects it, and the selection
 * follows the cursor while it stays near enough to the origin. Releasing with the disc as the
 * first hit adds a marker. Every frame the positions are rebuilt into "x:y" pairs, scaled so the
 * disc's edge reads as ±1. OnGUI shows that text, snaps markers to a 0.1 grid, removes the last
 * marker and labels each marker on screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class PosEditor : MonoBehaviour
{
    private Transform _selectTransform;

    private bool _isSwapXY = false;

    private GameObject _o;

    /// <summary>
    /// Lazily creates the reference disc: a black cylinder at the origin, _radiu wide and almost
    /// flat, so with _radiu 4 its radius is 2. Raycasts tell it from markers by its name.
    /// </summary>
    private GameObject O
    {
        get
        {
            if (null == _o)
            {
                _o = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
                _o.GetComponent<Renderer>().material.color = Color.black;
                _o.name = _oName;
                _o.transform.position = Vector3.zero;
                Vector3 localScale = Vector3.one * _radiu;
                localScale.y = 0.00000001f;
                // Reading O here is fine because _o is already assigned above.
                O.transform.localScale = localScale;
            }
            return _o;
        }
    }

    private Transform _pointRoot;

    private Transform PointRoot
    {
        get
        {
            if (null == _pointRoot)
            {
                _pointRoot = new GameObject().transform;
                _pointRoot.name = "PointRoot";
                _pointRoot.position = Vector3.zero;
                _pointRoot.localScale = Vector3.one;
            }
            return _pointRoot;
        }
    }

    /// <summary>
    /// Disc width. The drag and range checks use _radiu / 2 as integer division, so an odd width
    /// rounds the limit down.
    /// </summary>
    private int _radiu = 4;

    /// <summary>
    /// Next marker name. Deleting the last marker steps this back, so the name is reused.
    /// </summary>
    private int _count = 1;

    private string _oName = "O";

    [SerializeField]
    private string _posStr = string.Empty;

    private List<GameObject> _posObjectList = new List<GameObject>();

    /// <summary>
    /// Kept across frames. If the drag raycast misses, the marker is set back to the previous
    /// point.
    /// </summary>
    private Vector3 _selectObjectPos = Vector3.zero;

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            CreatePoint();
            _selectTransform = null;
        }
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (null != hit.transform)
                {
                    // The disc itself can never be selected, but any other collider can.
                    if (hit.transform.name != _oName)
                    {
                        _selectTransform = hit.transform;
                    }
                }
            }
        }
        if (null != _selectTransform)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                _selectObjectPos = hit.point; 
                _selectObjectPos.y = 0;
            }
            // Moves beyond the limit are skipped, not clamped. With _radiu 4, a marker stops at
            // its last spot within 2 units of the centre.
            if (Vector3.Distance(_selectObjectPos, O.transform.position) <= _radiu / 2)
            {
                _selectTransform.position = _selectObjectPos;
            }


        }

        CreatePosStr();
    }


    void OnGUI()
    {
        GUILayout.Label("圆点名字" + O.name, GUILayout.Width(Screen.width));
        _isSwapXY = GUILayout.Toggle(_isSwapXY, "交换XY Value = " + (_isSwapXY ? "Y:X" : "X:Y"));

        if (!string.IsNullOrEmpty(_posStr))
        {
            GUILayout.TextArea(_posStr);
        }
        if (GUILayout.Button("规范化点信息"))
        {
            NormalizePos();
        }
        if (GUILayout.Button("删除最后一个"))
        {
            if (_posObjectList.Count > 0)
            {
                int index = _posObjectList.Count - 1;
                Destroy(_posObjectList[index]);

                _posObjectList.RemoveAt(index);
                _count--;
            }
        }
        ShowPointName();
    }

    private void CreatePosStr()
    {
        _posStr = string.Empty;
        foreach (GameObject item in _posObjectList)
        {
            if (!string.IsNullOrEmpty(_posStr))
            {
                _posStr += ";";
            }

            // With _radiu 4, a marker at x 1.5, z -2 gives "0.75:-1.00". The "n2" format follows
            // the current culture.
            string posx = (item.transform.position.x / _radiu * 2).ToString("n2");
            string posy = (item.transform.position.z / _radiu * 2).ToString("n2");

            if (_isSwapXY)
            {
                _posStr += posy + ":" + posx;
            }
            else
            {
                _posStr += posx + ":" + posy;
            }
        }
    }


    /// <summary>
    /// Rounds x and z to the nearest 0.1, with halves away from zero, and sets y to 0. For example,
    /// 1.234 becomes 12 tenths, or 1.2, and -0.96 becomes -10 tenths, or -1.0. The next Update
    /// rebuilds the cleared _posStr.
    /// </summary>
    private void NormalizePos()
    {
        _posStr = string.Empty;
        foreach (GameObject item in _posObjectList)
        {
            Vector3 pos = item.transform.position;
            pos.x = (int)((pos.x + (pos.x <= 0 ? -0.05f : 0.05f)) / 0.1f) * 0.1f;
            pos.y = 0f;
            pos.z = (int)((pos.z + (pos.z <= 0 ? -0.05f : 0.05f)) / 0.1f) * 0.1f;
            item.transform.position = pos;
        }
    }

    private void ShowPointName()
    {
        foreach (GameObject item in _posObjectList)
        {
            Vector3 worldposition = Camera.main.WorldToScreenPoint(item.transform.position);
            int size = 20;
            float x = worldposition.x - size / 2;
            // Flips y, because screen points count from the bottom and GUI rects from the top. The
            // half-size shift roughly centres the 20-pixel text.
            float y = Screen.height - worldposition.y - size / 2;
            string infoStr = item.name;

            int oldSize = GUI.skin.label.fontSize;
            GUI.skin.label.fontSize = size;

            GUI.skin.label.normal.textColor = Color.black;
            GUI.Label(new Rect(x + 1, y + 1, Screen.width, 40), infoStr);
            GUI.Label(new Rect(x - 1, y - 1, Screen.width, 40), infoStr);
            GUI.Label(new Rect(x + 1, y - 1, Screen.width, 40), infoStr);
            GUI.Label(new Rect(x - 1, y + 1, Screen.width, 40), infoStr);

            GUI.skin.label.normal.textColor = Color.white;
            GUI.Label(new Rect(x, y, Screen.width, 40), infoStr);
            GUI.skin.label.fontSize = oldSize;

            // Uses the same _radiu / 2 limit as dragging and adds a warning line to the GUILayout
            // flow.
            if (Vector3.Distance(O.transform.position, item.transform.position) > _radiu / 2)
            {
                GUI.skin.label.normal.textColor = Color.red;
                GUILayout.Label(string.Format("点{0}超出范围", item.name));
                GUI.skin.label.normal.textColor = Color.white;
            }
        }
    }

    /// <summary>
    /// Adds a marker only when the first raycast hit is the disc. The marker is scaled 0.3 wide and
    /// 3 tall, parented to PointRoot, named by _count, placed at height 0 and given a random
    /// colour.
    /// </summary>
    private void CreatePoint()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.transform.name == _oName)
            {
                GameObject p = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
                Vector3 s = Vector3.one * 0.3f;
                s.y = 3;
                p.transform.localScale = s;
                p.transform.parent = PointRoot;
                p.name = (_count++).ToString();

                Vector3 pp = hit.point;
                pp.y = 0;
                p.transform.position = pp;

                p.GetComponent<Renderer>().material.color = new Color(Random.Range(0f, 1), Random.Range(0f, 1), Random.Range(0f, 1));
                _posObjectList.Add(p);
            }
        }
    }
}
