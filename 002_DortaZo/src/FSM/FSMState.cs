/*
 * One state of the FSM, holding optional enter, update and exit actions and an ordered list of
 * condition and target pairs. FSM drives it through Enter, Update, Exit and CheckTransitions.
 * Outside the assembly only AddTransition and StateID are reachable, because the constructor and
 * lifecycle methods are internal, so states come from FSM.CreateState.
 */
using System.Collections.Generic;

namespace FSM
{
    /// <summary>
    /// 状态机的一个状态：进入、更新、退出时的动作，以及按添加顺序检查的转换
    /// </summary>
    public class FSMState<T>
    {
        /// <summary>
        /// 一条转换：条件成立时转到目标状态
        /// </summary>
        internal class Transition
        {
            public ConditionHandler Condition;
            /// <summary>
            /// Stored as given. Whether a state with this ID exists is checked only when
            /// FSM.ChangeState switches to it, and if none exists that method logs an error and
            /// stays put.
            /// </summary>
            public T Target;
        }

        private readonly List<Transition> _transitions = new List<Transition>();
        private readonly ActionHandler _onUpdate;
        private readonly ActionHandler _onEnter;
        private readonly ActionHandler _onExit;

        internal FSMState(T stateID, ActionHandler onUpdate, ActionHandler onEnter, ActionHandler onExit)
        {
            StateID = stateID;
            _onUpdate = onUpdate;
            _onEnter = onEnter;
            _onExit = onExit;
        }

        public T StateID { get; private set; }

        /// <summary>
        /// 添加转换，返回自身以便连续添加
        /// </summary>
        public FSMState<T> AddTransition(ConditionHandler condition, T target)
        {
            Transition transition = new Transition();
            transition.Condition = condition;
            transition.Target = target;
            _transitions.Add(transition);
            return this;
        }

        internal void Enter()
        {
            if (_onEnter != null)
            {
                _onEnter();
            }
        }

        internal void Exit()
        {
            if (_onExit != null)
            {
                _onExit();
            }
        }

        internal void Update()
        {
            if (_onUpdate != null)
            {
                _onUpdate();
            }
        }

        /// <summary>
        /// 第一个条件成立的转换，没有则返回null
        /// </summary>
        internal Transition CheckTransitions()
        {
            for (int i = 0; i < _transitions.Count; i++)
            {
                // Conditions after the first true one are not evaluated. For example, if
                // transitions A and B are both true, only A's target is entered and B's condition
                // is never called.
                if (_transitions[i].Condition())
                {
                    return _transitions[i];
                }
            }
            return null;
        }
    }
}
