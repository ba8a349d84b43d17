/*
 * A generic finite state machine keyed by state ID. CreateState registers states in a dictionary,
 * Start enters the first one, and each Update runs the current state's update action and then
 * takes the first satisfied transition. ChangeState is the only path for switching states, and it
 * runs the old state's exit before the new state's enter.
 */
using System.Collections.Generic;

namespace FSM
{
    /// <summary>
    /// 有限状态机：每次Update先执行当前状态的更新，再按顺序检查转换，
    /// 第一个成立的转换先退出旧状态再进入新状态
    /// </summary>
    public class FSM<T>
    {
        /// <summary>
        /// Registering the same ID twice replaces the earlier state in the map. A machine already
        /// in that state keeps the old object until it next changes state.
        /// </summary>
        private readonly Dictionary<T, FSMState<T>> _states = new Dictionary<T, FSMState<T>>();

        private FSMState<T> _currentState;

        /// <summary>
        /// 当前状态；Start之前为default(T)
        /// </summary>
        public T CurrentStateID
        {
            get { return _currentState == null ? default(T) : _currentState.StateID; }
        }

        /// <summary>
        /// 创建状态，三个动作都可以为null
        /// </summary>
        public FSMState<T> CreateState(T stateID, ActionHandler onUpdate, ActionHandler onEnter, ActionHandler onExit)
        {
            FSMState<T> state = new FSMState<T>(stateID, onUpdate, onEnter, onExit);
            _states[stateID] = state;
            return state;
        }

        /// <summary>
        /// 进入初始状态
        /// </summary>
        public void Start(T initialState)
        {
            ChangeState(initialState);
        }

        public void Update()
        {
            if (_currentState == null)
            {
                return;
            }
            _currentState.Update();
            // Checked after the update action, so a condition made true by this frame's update
            // switches state within the same Update call.
            FSMState<T>.Transition transition = _currentState.CheckTransitions();
            if (transition != null)
            {
                ChangeState(transition.Target);
            }
        }

        /// <summary>
        /// A target that was never created is logged and the machine stays where it is.
        /// </summary>
        private void ChangeState(T stateID)
        {
            FSMState<T> next;
            if (!_states.TryGetValue(stateID, out next))
            {
                UnityEngine.Debug.LogError("[Error]FSM::ChangeState. State is not created! StateID = " + stateID);
                return;
            }
            if (_currentState != null)
            {
                _currentState.Exit();
            }
            _currentState = next;
            // A transition back to the current ID still runs exit and then enter on the same
            // state.
            _currentState.Enter();
        }
    }
}
