namespace Zendenor
{
	/// <summary>
	/// Updatable interface. Should be called every update call.
	/// </summary>
	public interface IUpdatable
	{
		/// <summary>
		/// Update the specified delta.
		/// </summary>
		/// <param name="delta">Delta time.</param>
		void Update(float delta);
	}
}
