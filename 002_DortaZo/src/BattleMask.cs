/*
 * Swaps one object's mesh, material and collider mesh by an index into parallel arrays, and shows
 * or hides the object. Awake publishes the instance, and Start hides it. SetBattleMask records the
 * index, and ShowMask(true) applies that index before activating. AddBattleMask loads and
 * instantiates the prefab, then refreshes the egg count.
 */
using UnityEngine;

public class BattleMask : MonoBehaviour {

    /// <summary>
    /// Awake overwrites this, so it refers to the most recently awakened mask.
    /// </summary>
    public static BattleMask Instance;

    public int Index { get; private set; }

    public Mesh[] mesh;
    public Material[] material;

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start () {
        ShowMask(false);
    }

    public void SetBattleMask(int index)
    {
        Index = index;
        // Index is stored even when out of range; a valid index is applied at once only while
        // active, otherwise ShowMask(true) applies it later.
        if (index >= 0 && index < mesh.Length)
        {
            if (this.isActiveAndEnabled)
            {
                SetMaskMesh(index);
            }
        }
    }

    void SetMaskMesh(int index)
    {
        MeshFilter mf = this.gameObject.GetComponent<MeshFilter>();
        mf.mesh = mesh[index];

        MeshRenderer mr = this.gameObject.GetComponent<MeshRenderer>();
        mr.material = material[index];

        MeshCollider mc = this.gameObject.GetComponent<MeshCollider>();
        // The collider gets the same mesh, so hits match the visible shape.
        mc.sharedMesh = mesh[index];
    }

    public void ShowMask(bool val)
    {
        if (val)
        {
            SetMaskMesh(Index);
        }
        this.gameObject.SetActive(val);
    }

    public static void AddBattleMask()
    {
        GameObject prefab = ResourceManager.Instance.LoadAsset<GameObject>("Prefab/Battle/BattleMask", "BattleMask");
        GameObject o = GameTools.Instantiate(prefab, null, prefab.transform.localPosition, prefab.transform.localScale, prefab.transform.localRotation);
        o.name = prefab.name;
        Singleton<BattlePlayerManage>.Instance.RefreshEggCount();
    }
}
