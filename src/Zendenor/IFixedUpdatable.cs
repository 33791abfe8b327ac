namespace Zendenor
{
	/// <summary>
	/// Fixed updatable interface. Should be called every fixed update call.
	/// </summary>
	public interface IFixedUpdatable
	{
		/// <summary>
		/// Fixed Update the specified delta.
		/// </summary>
		/// <param name="delta">Delta time.</param>
		void FixedUpdate(float delta);
	}
}
