/*
 * Plays an effect as a queued action: Start asks EffectManage to show it once, then each Execute
 * polls whether it has stopped and, when it has, hands it back to EffectManage and finishes.
 */
using UnityEngine;

namespace TAction
{
    /// <summary>
    /// 播放一个特效（和它的音效），特效播完后交回EffectManage
    /// </summary>
    public class UnitEffect : TActionBase
    {
        private EffectManage _eManage;
        private string _effectName;
        private Vector3 _pos;
        private Quaternion _rotion;
        private Vector3 _scale;
        private int _layer;
        private string _sound;
        private Transform _parentTransform;
        private Transform _targetTransform;
        private EffectData _effectData;

        public UnitEffect(EffectManage eManage, string effectName, Vector3 pos, Quaternion rotion, Vector3 scale, int layer, string sound, Transform parentTransform, Transform targetTransform, string name = "")
            : base(name)
        {
            _eManage = eManage;
            _effectName = effectName;
            _pos = pos;
            _rotion = rotion;
            _scale = scale;
            _layer = layer;
            _sound = sound;
            _parentTransform = parentTransform;
            _targetTransform = targetTransform;
        }

        protected override void Start()
        {
            _effectData = _eManage.ShowEffect(_effectName, _pos, _rotion, _scale, _layer, _sound, _parentTransform, _targetTransform);
            // An empty or null sound name plays nothing here.
            if (!string.IsNullOrEmpty(_sound))
            {
                GameTools.PlaySound(_sound);
            }
        }

        protected override TActionResult Execute()
        {
            // CONTINUE keeps this action in the list but lets later actions run this frame, unlike
            // BLOCK.
            if (!_eManage.IsEffectStop(_effectData))
            {
                return TActionResult.CONTINUE;
            }
            // The effect is returned only after it stops, so it is not handed back while still
            // playing.
            _eManage.DelEffect(_effectData);
            return TActionResult.FINISHED;
        }
    }
}
