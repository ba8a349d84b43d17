/*
 * Shows a prefab as a 3D model under this transform and drives its Animation clips by
 * ChestAnimationState name. The three chest helpers only choose a folder under Prefab/ and forward
 * to SetInfo. SetInfo reuses the current model when both the path and the name match. Otherwise it
 * destroys the model and instantiates a fresh copy. It then plays the requested state and asks any
 * parent UISortBehavior to rescan its renderers. Both PlayAnime overloads need the Animation found
 * while loading; without it they log an error and return null.
 */
using UnityEngine;

/// <summary>
/// 3D模型控件
/// </summary>
public class Model3DItem : MonoBehaviour
{
    /// <summary>
    /// 3D模型
    /// </summary>
    private GameObject _model;
    /// <summary>
    /// 动画组件
    /// </summary>
    private Animation _animation;
    /// <summary>
    /// 资源路径+名字
    /// </summary>
    private string _resPathAndName;
    /// <summary>
    /// 资源名字
    /// </summary>
    private string _resName;

    /// <summary>
    /// 设置打开宝箱奖品信息
    /// </summary>
    /// <param name="chestName"></param>
    /// <param name="state"></param>
    public void SetOpenChestInfo(string chestName, ChestAnimationState state = ChestAnimationState.Wait)
    {
        SetInfo("Prefab/OpenChest/" + chestName, chestName, state);
    }

    public void SetShopChest(string chestName, ChestAnimationState state = ChestAnimationState.Wait)
    {
        SetInfo("Prefab/ShopChest/" + chestName, chestName, state);
    }

    public void SetChestInfo(string chestName, ChestAnimationState state = ChestAnimationState.Wait)
    {
        SetInfo("Prefab/Chest/" + chestName, chestName, state);
    }

    public void SetInfo(string resPathAndName, string resName, ChestAnimationState state = ChestAnimationState.Wait)
    {
        // Starts true, so the first call, when there is no model yet, loads one.
        bool ReLoadModel = true;
        if (null != this._model)
        {
            if (resPathAndName != _resPathAndName ||
                resName != _resName)
            {
                // DestroyImmediate removes the old model right away, before its replacement is
                // created.
                DestroyImmediate(_model);
                ReLoadModel = true;
            }
            else
            {
                ReLoadModel = false;
            }
        }

        if (ReLoadModel)
        {
            GameObject prefab = ResourceManager.Instance.LoadAsset<GameObject>(resPathAndName, resName);
            this._model = Instantiate<GameObject>(prefab);
            this._model.SetActive(false);
            this._model.transform.SetParent(this.transform);
            this._model.transform.localPosition = Vector3.zero;
            this._model.transform.localScale = Vector3.one;
            this._model.transform.localEulerAngles = Vector3.zero;
            this._model.SetActive(true);
            this._animation = this._model.GetComponentInChildren<Animation>();
            NGUITools.SetLayer(_model, LayerMask.NameToLayer("UI"));
        }

        PlayAnime(state);
        // Setting reRendererNow makes the parent UISortBehavior rebuild its renderer list on its
        // next Update, so the new model's materials can take the panel's render queue.
        UISortBehavior ui_sort = GetComponentInParent<UISortBehavior>();
        if (null != ui_sort)
        {
            ui_sort.reRendererNow = true;
        }
        _resPathAndName = resPathAndName;
        _resName = resName;
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="states"></param>
    /// <returns></returns>
    public Animation PlayAnime(params  ChestAnimationState[] states)
    {
        if (null != this._animation)
        {
            this._animation.Stop();
            for (int i = 0, length = states.Length; i < length; i++)
            {
                // Stop clears whatever was playing. CompleteOthers then starts each queued clip
                // only after the ones before it finish, so the states play in the given order.
                this._animation.PlayQueued(states[i].ToString(), QueueMode.CompleteOthers);
            }
            return _animation;
        }
        Debug.LogError(string.Format("[Error]{0}::PlayAnime, Animation is not exist!", typeof(Model3DItem)));
        return null;
    }

    /// <summary>
    /// 根据动画状态播放动画
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public Animation PlayAnime(ChestAnimationState state)
    {
        if (null != this._animation)
        {
            // Clip names must match the enum member names exactly, because ToString yields the
            // member name.
            this._animation.Play(state.ToString());
            return _animation;
        }
        Debug.LogError(string.Format("[Error]{0}::PlayAnime, Animation is not exist!", typeof(Model3DItem)));
        return null;
    }
}
