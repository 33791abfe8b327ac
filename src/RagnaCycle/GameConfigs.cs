namespace RagnaCycle
{
	/// <summary>
	/// The game's tuning values, from the data file.
	/// </summary>
	public class GameConfigs
	{
		public float RocketLandingTime { get; set; }

		public int PlayerNameMinLength { get; set; }
	}
}
