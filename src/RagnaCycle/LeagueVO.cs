using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// A league, from the data file.
	/// </summary>
	public class LeagueVO : IIdentifiableVO
	{
		public int Id { get; set; }

		/// <summary>Seconds of the camera's flight over the map when the player first lands.</summary>
		public float PanDuration { get; set; }
	}
}
