/*
 * Shows a countdown bar at a world point as a queued action: Start builds a holder object carrying
 * the UICoolDown component, which creates the HUD bar from the prefab, and Execute moves the
 * slider toward empty each frame and destroys both objects when the time is up.
 */
using UnityEngine;

namespace TAction
{
    /// <summary>
    /// 在战场的targetPos处显示冷却条：showTime秒内从满减到空，然后删除
    /// </summary>
    public class UICoolDown : TActionBase
    {
        private GameObject _prefab;
        private float _showTime;
        private Vector3 _targetPos;
        private GameObject _target;
        private GameObject _hudObject;
        private UISlider _slider;
        private float _passTime;

        public UICoolDown(GameObject prefab, float showTime, Vector3 targetPos, string name = "")
            : base(name)
        {
            _prefab = prefab;
            _showTime = showTime;
            _targetPos = targetPos;
        }

        protected override void Start()
        {
            // Reset here so a RESET restarts the countdown from full.
            _passTime = 0;
            // The HUD bar follows an empty object placed at the target point.
            _target = new GameObject("UICoolDown");
            _target.transform.position = _targetPos;
            // global:: picks the component class of the same name outside this namespace.
            global::UICoolDown coolDown = _target.AddComponent<global::UICoolDown>();
            coolDown.CoolDownTime = _showTime;
            _hudObject = coolDown.Init(_prefab);
            _slider = _hudObject != null ? _hudObject.GetComponentInChildren<UISlider>() : null;
        }

        protected override TActionResult Execute()
        {
            _passTime += Time.deltaTime;
            if (_slider != null)
            {
                // E.g. showTime 2 after 0.5 s gives 0.75, after 2 s gives 0.
                _slider.value = 1f - _passTime / _showTime;
            }
            if (_passTime < _showTime)
            {
                return TActionResult.CONTINUE;
            }
            if (_hudObject != null)
            {
                Object.Destroy(_hudObject);
            }
            Object.Destroy(_target);
            return TActionResult.FINISHED;
        }
    }
}
