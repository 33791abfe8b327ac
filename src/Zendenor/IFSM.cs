namespace Zendenor
{
    /// <summary>
    /// Finite state machine interface.
    /// </summary>
	public interface IFSM
    {
        /// <summary>
        /// Gets the current state.
        /// </summary>
        /// <value>The current state.</value>
		IFSMState CurrentState { get; }

        /// <summary>
        /// Add a state to the machine.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="state">State.</param>
        void AddState(string name, IFSMState state);

        /// <summary>
        /// Removes a state to the machine.
        /// </summary>
        /// <param name="name">Name.</param>
        void RemoveState(string name);

        /// <summary>
        /// Change current state.
        /// </summary>
        /// <param name="name">Name.</param>
        void ChangeState(string name);

        /// <summary>
        /// Send an event to the machine.
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
        void SendEvent(int eventId);

        /// <summary>
        /// Stop the machine.
        /// </summary>
        void Stop();
    }
}
