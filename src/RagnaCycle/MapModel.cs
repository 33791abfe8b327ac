using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace RagnaCycle
{
	/// <summary>
	/// The player's colony map, filled from the server's login answer.
	/// </summary>
	public class MapModel
	{
		/// <summary>Ids of the slots whose destroyed building left a tombstone to collect.</summary>
		public List<int> Tombstones { get; private set; } = new List<int>();

		public void Fill(JToken map)
		{
			Tombstones = map["tombstones"].ToObject<List<int>>();
		}
	}
}
