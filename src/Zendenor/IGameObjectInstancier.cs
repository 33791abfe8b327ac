using UnityEngine;

namespace Zendenor
{
	/// <summary>
	/// Game object instancier interface.
	/// </summary>
	public interface IGameObjectInstancier<T>
	{
		/// <summary>
		/// Gets the original object.
		/// </summary>
		/// <value>The original.</value>
		T Original { get; }

		/// <summary>
		/// Instantiate a new object.
		/// </summary>
		T Instantiate();

		/// <summary>
		/// Instantiate a new object at a given position and rotation.
		/// </summary>
		/// <param name="position">Position.</param>
		/// <param name="rotation">Rotation.</param>
		T Instantiate(Vector3 position, Quaternion rotation);

		/// <summary>
		/// Destroy the specified object.
		/// </summary>
		/// <param name="obj">Object.</param>
		void Destroy(T obj);
	}
}
