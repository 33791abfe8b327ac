using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// A kind of crate: its price and the asset of its model. What it gives, the server reads from the data file.
	/// </summary>
	public class CrateVO : IIdentifiableVO
	{
		public int Id { get; set; }

		public ResourcesVO Cost { get; set; }

		public int PrefabAssetId { get; set; }
	}
}
