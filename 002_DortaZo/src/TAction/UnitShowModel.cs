/*
 * An action that, when executed, passes its stored show flag to the display's ShowModel and
 * reports itself finished in the same step.
 */
namespace TAction
{
    /// <summary>
    /// 显示或隐藏单位模型
    /// </summary>
    public class UnitShowModel : TActionBase
    {
        private UBaseDisplay _display;
        private bool _show;

        public UnitShowModel(UBaseDisplay display, bool show, string name = "")
            : base(name)
        {
            _display = display;
            _show = show;
        }

        protected override TActionResult Execute()
        {
            // A null display is skipped, and the action still returns FINISHED rather than
            // failing.
            if (_display != null)
            {
                _display.ShowModel(_show);
            }
            return TActionResult.FINISHED;
        }
    }
}
