namespace Zendenor.GamePlay.Components.Detection
{
	/// <summary>
	/// A detection range.
	/// </summary>
	public class DetectionRange { }
}
