namespace AIStates
{
    /// <summary>
    /// Holds the owner's current state. It starts with none, so Update does nothing until the first
    /// ChangeState.
    /// </summary>
    public class StateMachine<T>
    {
        public State<T> currentState { get; private set; }

        public T Owner;

        public StateMachine(T _owner)
        {
            Owner = _owner;
            currentState = null;
        }

        // leaves the current state, if any, then enters the new one
        public void ChangeState(State<T> _newstate)
        {
            if (currentState != null)
            {
                currentState.ExitState(Owner);
            }

            currentState = _newstate;
            currentState.EnterState(Owner);
        }

        // runs the current state once per frame, called from the owner's Update
        public void Update()
        {
            if (currentState != null)
            {
                currentState.UpdateState(Owner);
            }
        }
    }
}
