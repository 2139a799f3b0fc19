namespace AIStates
{
    /// <summary>
    /// Holds the owner's current state. It starts with none, so Update does nothing until the first
    /// ChangeState.
    /// </summary>
    public class StateMachine<T>
    {
        public State<T> currentState { get; private set; }

        private readonly T owner;

        public StateMachine(T _owner)
        {
            owner = _owner;
            currentState = null;
        }

        // leaves the current state, if any, then enters the new one
        public void ChangeState(State<T> _newstate)
        {
            if (currentState != null)
            {
                currentState.ExitState(owner);
            }

            currentState = _newstate;
            currentState.EnterState(owner);
        }

        // runs the current state once per frame, called from the owner's Update
        public void Update()
        {
            if (currentState != null)
            {
                currentState.UpdateState(owner);
            }
        }
    }
}
