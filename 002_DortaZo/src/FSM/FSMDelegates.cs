/*
 * Declares a parameterless action delegate and a bool-returning condition delegate.
 */
namespace FSM
{
    public delegate void ActionHandler();

    public delegate bool ConditionHandler();
}
