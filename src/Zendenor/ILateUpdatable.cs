namespace Zendenor
{
	/// <summary>
	/// Late updatable interface. Should be called every late update call.
	/// </summary>
	public interface ILateUpdatable
	{
		/// <summary>
		/// Late Update the specified delta.
		/// </summary>
		/// <param name="delta">Delta time.</param>
		void LateUpdate(float delta);
	}
}
