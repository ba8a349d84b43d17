/*
 * Snaps a unit's model to its data position and switches it to the idle animation in one step.
 */
namespace TAction
{
    /// <summary>
    /// 单位被直接放到新位置（MoveTo状态）：模型立即跟到Data.Position，并回到待机动作
    /// </summary>
    public class UnitMoveTo : TActionBase
    {
        private UCommonDisplay _display;

        public UnitMoveTo(UCommonDisplay display, string name = "")
            : base(name)
        {
            _display = display;
        }

        protected override TActionResult Execute()
        {
            // A missing display or data skips the move but still finishes, so the action does not
            // stay queued.
            if (_display != null && _display.Data != null)
            {
                _display.transform.position = _display.Data.Position;
                _display.PlayAnimation(AnimationStateName.Idle);
            }
            return TActionResult.FINISHED;
        }
    }
}
