using Zendenor;
using UnityEngine;

namespace Zendenor.Heimdall
{
    /// <summary>
    /// Fsm action interface.
    /// </summary>
    public interface IFSMAction
    {
        /// <summary>
        /// Gets or sets the fsm.
        /// </summary>
        /// <value>The fsm.</value>
        FSM FSM { get; set; }

        /// <summary>
        /// Process the action.
        /// </summary>
        /// <param name="target">Target.</param>
        void Act(GameObject target);

        /// <summary>
        /// Clone the state machine action.
        /// </summary>
        IFSMAction Clone();
    }
}
