using Zendenor.GamePlay.Components.Detection;

namespace Zendenor
{
    /// <summary>
    /// Area of effect emitter component interface.
    /// </summary>
    public interface IAOEEmitterComponent : IItemComponent
    {
        /// <summary>
        /// Gets the detector component.
        /// </summary>
        /// <value>The detector component.</value>
        IDetectorComponent DetectorComponent { get; }

        /// <summary>
        /// Matches the detectionRangeId parameter of DetectorComponent members such as
        /// GetDetectionRange and InRange.
        /// </summary>
        int DetectorRangeId { get; set; }
    }
}
