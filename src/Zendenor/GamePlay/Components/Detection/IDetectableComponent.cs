using Zendenor;
using UnityEngine;

namespace Zendenor.GamePlay.Components.Detection
{
    /// <summary>
    /// Detectable component is used by detection rule components to select eligible object to detect
    /// based on their tag, cached position (last position used by detection rule as the objet reference
    /// position.
    /// </summary>
    public interface IDetectableComponent : IItemComponent, ITagComponent
    {
        /// <summary>
        /// Gets the cached position of the object.
        /// </summary>
        /// <value>The cached position.</value>
        Vector3 CachedPosition { get; }

        /// <summary>
        /// Cache the position of the object.
        /// </summary>
        void CachePosition();
    }
}
