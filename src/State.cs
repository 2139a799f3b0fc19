namespace AIStates
{
    /// <summary>
    /// One behaviour of an owner's state machine. The machine calls EnterState once on the way in,
    /// UpdateState every frame while current, and ExitState once on the way out.
    /// </summary>
    public abstract class State<T>
    {
        public abstract void EnterState(T _owner);

        public abstract void ExitState(T _owner);

        public abstract void UpdateState(T _owner);
    }
}
