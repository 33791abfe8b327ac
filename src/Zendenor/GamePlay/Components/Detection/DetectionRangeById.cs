namespace Zendenor.GamePlay.Components.Detection
{
	/// <summary>
	/// A detection range with its id.
	/// </summary>
	public class DetectionRangeById { }
}
