/*
 * Keeps a registry of manager objects keyed by type name. The map is static, so every Manager
 * instance shares it. Component managers are added to one "ManagerRoot" GameObject, which is found
 * or created on demand and kept across scene loads. Remove clears managers that implement IClear
 * and destroys MonoBehaviour components. RemoveAll does this for every entry, then destroys the
 * root.
 */
using UnityEngine;
using System.Collections.Generic;

public class Manager
{
    private static Dictionary<string, object> _managerMap = new Dictionary<string, object>();

    private static GameObject _managerRoot;
    private static GameObject ManagerRoot
    {
        get
        {
            if (null == _managerRoot)
            {
                // Reuses a root left in the scene before making a new one, so only one root is
                // used.
                _managerRoot = GameObject.Find("ManagerRoot");
                if (null == _managerRoot)
                {
                    _managerRoot = new GameObject("ManagerRoot");
                }

                GameObject.DontDestroyOnLoad(_managerRoot);
            }

            return _managerRoot;
        }
    }

    public void Add(string typeName, object obj)
    {
        if (_managerMap.ContainsKey(typeName))
        {
            // The first registration wins; later adds under the same name are ignored.
            return;
        }
        _managerMap.Add(typeName, obj);
    }

    public T Add<T>(string typeName) where T : Component
    {
        object manager = null;
        _managerMap.TryGetValue(typeName, out manager);
        if (manager != null)
        {
            // Returns the registered object instead of adding a second component, and throws if it
            // is not a T.
            return (T)manager;
        }

        T comp = ManagerRoot.AddComponent<T>();
        _managerMap.Add(typeName, comp);
        return comp;
    }

    public T Get<T>(string typeName) where T : class 
    {
        if (!_managerMap.ContainsKey(typeName))
        {
            // Reports use before registration and returns null instead of throwing.
            Debug.LogError("[Error]Manager::Get(). Manager Class is not initialization! Name = " + typeName);
            return null;
        }

        object manager = null;
        _managerMap.TryGetValue(typeName, out manager);

        return (T)manager;
    }

    public void Remove(string typeName)
    {
        if (!_managerMap.ContainsKey(typeName))
        {
            return;
        }

        object manager = null;
        _managerMap.TryGetValue(typeName, out manager);

        System.Type type = manager.GetType();
        if (typeof(IClear).IsAssignableFrom(type))
        {
            (manager as IClear).Clear();
        }

        if (type.IsSubclassOf(typeof (MonoBehaviour)))
        {
            // Destroying the component leaves the shared root object in place for the other
            // managers.
            GameObject.Destroy(manager as Component);
        }

        _managerMap.Remove(typeName);
    }

    public void RemoveAll()
    {
        // Copies the keys first because Remove changes the dictionary during the loop.
        List<string> removeManagerList = new List<string>(_managerMap.Keys);
        foreach (string item in removeManagerList)
        {
            Remove(item);
        }

        if (null != ManagerRoot)
        {
            // Deactivating first hides the root at once, since Destroy only runs at the end of the
            // frame.
            ManagerRoot.SetActive(false);
            GameObject.Destroy(ManagerRoot);
            _managerRoot = null;
        }
    }
}
