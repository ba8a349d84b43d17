/*
 * Base component for a UI panel that plays its open and close tweens and then calls end hooks.
 * StartOpenEvent and StartCloseEvent play the selected UITweeners and call UpdateEvent.
 * EndOpenEvent or EndCloseEvent runs once the longest tween finishes, or straight away when there
 * are no tweens or closing animation is off. Closing also destroys the GameObject. Depth sets the
 * depth of every child UIPanel from a cached list.
 */
using UnityEngine;

namespace CUIFrame
{
    /// <summary>
    /// UIPanel基类，其中会管理一个对象的打开和关闭动画。
    /// </summary>
    [RequireComponent(typeof(UIPanel))]
    public class UIBase : MonoBehaviour
    {
        /// <summary>
        /// 动画播放主体，最正常使用只会有一个UITweener，
        /// 如果你在你的对象上使用到多个UITweener，可以在这里指定哪些播放，如果不填则会执行动作本身上的所有Tweener
        /// </summary>
        [SerializeField]
        private Transform[] _openOrCloseTweenSources;

        /// <summary>
        /// Child panels, filled lazily on the first Depth read and reused afterwards, so panels
        /// added later are not picked up.
        /// </summary>
        private UIPanel[] _panels;

        /// <summary>
        /// When false, closing skips the tweens and ends immediately.
        /// </summary>
        [SerializeField]
        private bool _playCloseAnimation = true;

        /// <summary>
        /// 开始打开面板事件
        /// </summary>
        public virtual void StartOpenEvent()
        {
            // With no tweens the end hook runs inside PlayTween, so EndOpenEvent fires before
            // UpdateEvent(true).
            PlayTween(true);
            UpdateEvent(true);
        }

        /// <summary>
        /// 开始关闭面板事件
        /// </summary>
        public virtual void StartCloseEvent()
        {
            // Unity defers Destroy to the end of the frame, so UpdateEvent(false) still runs after
            // an immediate close.
            PlayTween(false);
            UpdateEvent(false);
        }
        /// <summary>
        /// 结束打开事件
        /// </summary>
        protected virtual void EndOpenEvent()
        { }
        /// <summary>
        /// 结束关闭事件
        /// </summary>
        protected virtual void EndCloseEvent()
        { }


        /// <summary>
        /// 事件注册
        /// </summary>
        public virtual void UpdateEvent(bool isRegister)
        {
        }

        /// <summary>
        /// 每个面板打开都会赋予它一个优先级,界面显示的时候会自动改变层级
        /// </summary>
        public int Depth
        {
            get
            {
                if (_panels == null)
                    _panels = GetComponentsInChildren<UIPanel>();
                return _panels == null || _panels.Length <= 0 ? 0 : _panels[0].depth;
            }
            set
            {
                // Reading Depth here also fills _panels, which the loop below needs. Each panel
                // gets value + i, and only the first is moved in Z. Example: value 5 gives depths
                // 5, 6, ... and z -305 on the first panel.
                if (Depth == value)
                    return;
                for (int i = 0, max = _panels.Length; i < max; i++)
                {
                    _panels[i].depth = value + i;
                    Vector3 localPosition = _panels[i].transform.localPosition;
                    if (i==0)
                    {
                        localPosition.z = -(value + (i+1) * 300);
                    }
                    _panels[i].transform.localPosition = localPosition;
                }
            }
        }

        /// <summary>
        /// 播放指定动作
        /// </summary>
        /// <param name="isOpen"></param>
        private void PlayTween(bool isOpen)
        {
            if (!isOpen && !this._playCloseAnimation)
            {
                IsOpenEvent(isOpen);
                return;
            }

            var allTweener = GetAllTweener();
            if (allTweener == null || allTweener.Count <= 0)
            {
                IsOpenEvent(isOpen);
                return;
            }

            // The tweener whose delay plus duration is largest gets the finish callback, and a tie
            // keeps the earlier one. Example: 0.3+0 against 0.2+0.2 picks the second (0.4).
            UITweener biggestDurationTweener = allTweener[0];
            for (int i = 0, max = allTweener.Count; i < max; i++)
            {
                UITweener tweener = allTweener[i];
                tweener.Play(isOpen);

                if (tweener.duration + tweener.delay > biggestDurationTweener.duration + biggestDurationTweener.delay)
                    biggestDurationTweener = tweener;
            }
            //查找时间最长的动作执行完毕事件
            biggestDurationTweener.SetOnFinished(() => { IsOpenEvent(isOpen); });
        }

        /// <summary>
        /// 结束开关时事件
        /// </summary>
        /// <param name="isOpen">是否处于打开状态</param>
        private void IsOpenEvent(bool isOpen)
        {
            //UI打开完成
            if (isOpen)
            {
                EndOpenEvent();
            }
            else //UI关闭完毕
            {
                EndCloseEvent();
                Destroy(gameObject);
            }
        }

        private System.Collections.Generic.List<UITweener> GetAllTweener()
        {
            // Without listed sources, only tweeners on this object are used, not those on its
            // children; with sources, the tweeners on each listed transform are used.
            if (_openOrCloseTweenSources == null || _openOrCloseTweenSources.Length <= 0)
                return new System.Collections.Generic.List<UITweener>(GetComponents<UITweener>());
            else
            {
                var result = new System.Collections.Generic.List<UITweener>();
                foreach (var root in _openOrCloseTweenSources)
                {
                    result.AddRange(root.GetComponents<UITweener>());
                }
                return result;
            }
        }
    }
}
