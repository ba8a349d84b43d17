using System.Collections.Generic;

namespace TAction
{
    /// <summary>
    /// 动作列表：按加入顺序每帧执行所有动作。FINISHED的动作移出列表，BLOCK的动作挡住它后面的动作到下一帧，
    /// RESET的动作下一帧从头开始
    /// </summary>
    public class TActionListManage
    {
        private List<TActionBase> _actionList = new List<TActionBase>();

        public string Name { get; private set; }

        public TActionListManage(string name)
        {
            Name = name;
        }

        /// <summary>
        /// 清空列表，未执行完的动作不再执行
        /// </summary>
        public void Initialize()
        {
            _actionList = new List<TActionBase>();
        }

        public void AddAction(TActionBase action)
        {
            _actionList.Add(action);
        }

        public void Update()
        {
            // An action may call Initialize (a deleted display clears its own list); the loop then
            // stops, because the old list is no longer this manager's. Actions added while running
            // are run in the same frame.
            List<TActionBase> actionList = _actionList;
            int i = 0;
            while (i < actionList.Count)
            {
                TActionResult result = actionList[i].Update();
                if (actionList != _actionList)
                {
                    return;
                }
                if (result == TActionResult.FINISHED)
                {
                    actionList.RemoveAt(i);
                    continue;
                }
                if (result == TActionResult.BLOCK)
                {
                    return;
                }
                i++;
            }
        }
    }
}
