/*
 * Wraps each action's Start and Execute into one Update that TActionListManage calls each frame,
 * running Start lazily before the first Execute.
 */
namespace TAction
{
    /// <summary>
    /// 动作基类：加入TActionListManage后每帧Update一次，直到返回FINISHED
    /// </summary>
    public abstract class TActionBase
    {
        private bool _started = false;

        /// <summary>
        /// 动作名，调用方不需要时传空串
        /// </summary>
        public string Name { get; private set; }

        protected TActionBase(string name)
        {
            Name = name;
        }

        /// <summary>
        /// 第一次执行前调用；返回RESET后下次执行前会再调用
        /// </summary>
        protected virtual void Start()
        {
        }

        /// <summary>
        /// 每帧的执行内容
        /// </summary>
        protected abstract TActionResult Execute();

        public TActionResult Update()
        {
            if (!_started)
            {
                _started = true;
                Start();
            }
            TActionResult result = Execute();
            // Clearing _started makes the next Update call Start again, so RESET restarts the
            // action with fresh state such as timers.
            if (result == TActionResult.RESET)
            {
                _started = false;
            }
            return result;
        }
    }
}
