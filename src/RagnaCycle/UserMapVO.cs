using System.Collections.Generic;
using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// The player's map: its size in cells, centred on x = 0 and starting at z = 0, and where attackers land.
	/// </summary>
	public class UserMapVO
	{
		public int Width { get; set; }

		public int Height { get; set; }

		public int MinX { get { return -Width / 2; } }

		public List<Vector3> SpawnPoints { get; set; }
	}
}
