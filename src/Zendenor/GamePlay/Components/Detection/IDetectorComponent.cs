using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Zendenor.GamePlay.Components.Detection {
	/// <summary>
    /// Detector component interface. Main component that manages the detection range registry.
	/// </summary>
    public interface IDetectorComponent : IItemComponent, ITagFilterComponent
    {
        /// <summary>
        /// Occurs when on detection range enter.
        /// </summary>
        event EventHandler<DetectorComponentEventArgs> OnDetectionRangeEnter;

		/// <summary>
		/// Occurs when on detection range exit.
		/// </summary>
        event EventHandler<DetectorComponentEventArgs> OnDetectionRangeExit;

        /// <summary>
        /// Gets the detection ranges.
        /// </summary>
        /// <value>The detection ranges.</value>
		List<DetectionRangeById> DetectionRanges { get; }

        /// <summary>
        /// Gets the detection range.
        /// </summary>
        /// <returns>The detection range.</returns>
        /// <param name="detectionRangeId">Detection range identifier.</param>
        DetectionRange GetDetectionRange(int detectionRangeId);

        /// <summary>
        /// Sets the detection range.
        /// </summary>
        /// <param name="detectionRangeId">Detection range identifier.</param>
        /// <param name="range">Range.</param>
		void SetDetectionRange(int detectionRangeId, DetectionRange range);
        
        /// <summary>
        /// Process tagged entity detection,
        /// given a game object collider.
        /// </summary>
        /// <param name="collider">Collider.</param>
        /// <param name="detectorPosition">Detector position.</param>
		void ProcessDetection(Component collider, Vector3 detectorPosition);

        /// <summary>
        /// Process tagged entity detection
        /// given a game object collider.
        /// </summary>
        /// <param name="detectableObject">Detectable object.</param>
        /// <param name="detectorPosition">Detector position.</param>
        void ProcessDetection(IDetectableComponent detectableObject, Vector3 detectorPosition);

        /// <summary>
        /// Releases the detection given
        /// a collider object.
        /// </summary>
        /// <param name="collider">Collider.</param>
        void ReleaseDetection(Component collider);

        /// <summary>
        /// Releases the detection.
        /// </summary>
        /// <param name="detectableObject">Detectable object.</param>
        void ReleaseDetection(IDetectableComponent detectableObject);

        /// <summary>
        /// Releases the all detections.
        /// </summary>
		void ReleaseAllDetections();

        /// <summary>
        /// Get the list of object that have been detected in a given detection range.
        /// </summary>
        /// <returns>The range.</returns>
        /// <param name="detectionRangeId">Detection range identifier.</param>
        /// <param name="useTagFilters">Use tag filters.</param>
        IList<IDetectableComponent> InRange(int detectionRangeId, bool useTagFilters = true);

        /// <summary>
        /// Determines whether this instance is in range.
        /// </summary>
        /// <returns><c>true</c> if this instance is in range the specified fromPosition range detectableObject; otherwise, <c>false</c>.</returns>
        /// <param name="fromPosition">From position.</param>
        /// <param name="range">Range.</param>
        /// <param name="detectableObject">Detectable object.</param>
        bool IsInRange(Vector3 fromPosition, DetectionRange range, IDetectableComponent detectableObject);
	}
}
