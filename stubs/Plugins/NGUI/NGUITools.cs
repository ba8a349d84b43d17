// Stand-in for NGUI: NGUITools, helpers for objects, layers, colliders and the sound volume.
using UnityEngine;

public static class NGUITools
{
    /// <summary>Volume that NGUI's sounds play at, from 0 to 1.</summary>
    public static float soundVolume = 1f;

    /// <summary>Copies the prefab under the parent, at the parent's origin, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }

    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    /// <summary>The top-most object of the hierarchy the object is in.</summary>
    public static GameObject GetRoot(GameObject go)
    {
        Transform t = go.transform;
        while (t.parent != null)
        {
            t = t.parent;
        }
        return t.gameObject;
    }

    /// <summary>Gives the object a box collider covering its widget, so it receives input.</summary>
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null)
        {
            box = go.AddComponent<BoxCollider>();
        }
        UIWidget widget = go.GetComponent<UIWidget>();
        if (widget != null)
        {
            box.size = new Vector3(widget.width, widget.height, 0f);
        }
        return box;
    }

    /// <summary>Puts the object and all its children on the layer.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            SetLayer(t.GetChild(i).gameObject, layer);
        }
    }

    public static void DestroyChildren(Transform t)
    {
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(t.GetChild(i).gameObject);
        }
    }
}
