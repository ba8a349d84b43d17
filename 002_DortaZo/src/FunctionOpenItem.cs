/*
 * Shows or hides one target object depending on whether a named function is unlocked, using
 * FunctionOpenManager. It subscribes to game data change messages while enabled and unsubscribes
 * when disabled. It refreshes on enable and whenever the level or arena value changes, since those
 * are the values unlock conditions read.
 */
using UnityEngine;

public class FunctionOpenItem : MonoBehaviour
{
    public string _functionName;
    [SerializeField]
    private GameObject _normal;

    public void Start()
    {
        // If the target were this object, hiding it would disable this component and remove its
        // listener, so it could never be shown again.
        if (_normal == gameObject)
        {
            Debug.LogError("[Error]FunctionOpenEventListener::Start() 显示对象不能是脚本对象本身!");
        }
    }
    void OnEnable()
    {
        Summoner.Messenger<string, object, object>.AddListener(MsgName.Common_GameDataChange.ToName(), GameDataChangeEvent);
        Refresh(); 
    }

    public void OnDisable()
    {
        Summoner.Messenger<string, object, object>.RemoveListener(MsgName.Common_GameDataChange.ToName(), GameDataChangeEvent);
    }

    private void GameDataChangeEvent(string propName = null, object newValue = null, object oldValue = null)
    {
        // Only Level_I and Arena_I changes can alter an unlock result, so other property changes
        // are ignored.
        if (propName == DataType.Level_I.ToString() || propName == DataType.Arena_I.ToString())
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        if (null != _normal)
        {
            _normal.SetActive(FunctionOpenManager.Instance.GetFunctionIsOpen(_functionName));
        }
    }
}
