using System;
using UnityEngine;

namespace Zendenor {
	/// <summary>
	/// Alter component interface.
	/// </summary>
	public interface IAlterComponent:IItemComponent {
        ///<summary>
        /// Occurs when an alter has been activated
        ///</summary>
        event EventHandler OnAlterActivated;

        /// <summary>
        /// Occurs when an alter has been deactivated.
        /// </summary>
		event EventHandler OnAlterDeactivated;

		/// <summary>
		/// Gets or sets the target.
		/// </summary>
		/// <value>The target.</value>
		GameObject Target {
            // Unlike IEmitterComponent.Target, this is a GameObject rather than a component
            // interface, and Alter and Stop act on whatever it holds.
            get;
            set;
        }

		/// <summary>
		/// Alter the target.
		/// </summary>
        void Alter();
        
        /// <summary>
        /// Stop the alteration.
        /// </summary>
        void Stop();
    }
}
