using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// A rarity, from the data file: its name's key and its card colour ("#RRGGBB").
	/// </summary>
	public class RarityVO : IIdentifiableVO
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string HexColor { get; set; }
	}
}
