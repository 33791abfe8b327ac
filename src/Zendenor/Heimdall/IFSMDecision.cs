using Zendenor;
using System.Collections.Generic;
using UnityEngine;

namespace Zendenor.Heimdall
{
    /// <summary>
    /// State machine decision.
    /// </summary>
    public interface IFSMDecision
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// If at <c>true</c> this decision has been taken at the last state transition evaluation. Cannot be used 
        /// in TrueForSomeTime or FalseForSomeTime contexts.
        /// </summary>
        /// <value><c>true</c> if last result; otherwise, <c>false</c>.</value>
        bool LastResult { get; }

        /// <summary>
        /// Gets or sets the fsm.
        /// </summary>
        /// <value>The fsm.</value>
        FSM FSM { get; set; }

        /// <summary>
        /// Call when the fsm enter in the machine state. Could be null if not defined by a concrete decision.
        /// </summary>
        /// <param name="target">Target.</param>
        void OnEnterState(GameObject target);

        /// <summary>
        /// Call when the fsm exit from the machine state. Could be null if not defined by a concrete decision.
        /// </summary>
        /// <param name="target">Target.</param>
        void OnExitState(GameObject target);

        /// <summary>
        /// Make the decision.
        /// </summary>
        /// <param name="target">Target.</param>
        /// <param name="receivedEvent">Received events.</param>
        bool InternalDecide(GameObject target, List<int> receivedEvent);

        /// <summary>
        /// Clone the state machine decision.
        /// </summary>
        IFSMDecision Clone();
    }
}
