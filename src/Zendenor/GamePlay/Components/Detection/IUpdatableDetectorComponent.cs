using UnityEngine;

namespace Zendenor.GamePlay.Components.Detection
{
    /// <summary>
    /// Updatable detector component.
    /// </summary>
    public interface IUpdatableDetectorComponent
    {
        /// <summary>
        /// Updates the detection.
        /// </summary>
        void UpdateDetection();
    }
}
