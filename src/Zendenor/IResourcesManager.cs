namespace Zendenor
{
	/// <summary>
	/// Resources manager interface.
	/// </summary>
	public interface IResourcesManager
	{
		/// <summary>
		/// Load the resource with the specified path and name.
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="name">Name.</param>
		UnityEngine.Object Load(string path, string name);

		/// <summary>
		/// Unload the specified object.
		/// </summary>
		/// <param name="o">Object.</param>
		void Unload(UnityEngine.Object o);

		/// <summary>
		/// Unloads all resources.
		/// </summary>
		void UnloadAll();
	}
}
