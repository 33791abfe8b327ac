using System.Collections;
using System.Collections.Generic;

namespace Zendenor
{
	/// <summary>
    /// Finite state machine state interface.
	/// </summary>
	public interface IFSMState
	{
        /// <summary>
        /// Gets the fsm.
        /// </summary>
        /// <value>The fsm.</value>
		IFSM FSM { get; }

        /// <summary>
        /// Gets the transitions.
        /// </summary>
        /// <value>The transitions.</value>
		IDictionary<int, IFSMState> Transitions { get; }

        /// <summary>
        /// Called when the state is entered
        /// </summary>
		void OnEnter();

        /// <summary>
        /// Called when the state is exited
        /// </summary>
		void OnExit();

        /// <summary>
        /// Make a transition..
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
		bool OnTransition(int eventId);

        /// <summary>
        /// Adds a state transition.
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="targetState">Target state.</param>
		void AddTransition(int eventId, IFSMState targetState);

        /// <summary>
        /// Removes a state transition.
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
		void RemoveTransition(int eventId);
	}
}
