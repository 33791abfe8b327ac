using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// A kind of crate: its price and the asset of its model.
	/// </summary>
	public class CrateVO : IIdentifiableVO
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public ResourcesVO Cost { get; set; }

		public int PrefabAssetId { get; set; }
	}
}
