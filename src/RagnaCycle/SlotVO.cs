using Newtonsoft.Json;

namespace RagnaCycle
{
	/// <summary>
	/// A building placed on the map: its id (-1 until the server confirms it), its kind and level, and the
	/// corner cell of its footprint.
	/// </summary>
	public class SlotVO
	{
		public int Id { get; set; }

		public int BuildingId { get; set; }

		public int Level { get; set; }

		[JsonProperty("x")]
		public float GetX { get; set; }

		[JsonProperty("y")]
		public float GetY { get; set; }

		[JsonProperty("z")]
		public float GetZ { get; set; }
	}
}
