using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// A kind of building, from the data file: its footprint (Size cells a side), price and model.
	/// </summary>
	public class BuildingTemplateVO : IIdentifiableVO
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public BuildingType Type { get; set; }

		public AttackTargetType TargetType { get; set; }

		public int Size { get; set; }

		public ResourcesVO Cost { get; set; }

		public int PrefabAssetId { get; set; }

		public string OnMapSelectionSFX { get; set; }

		/// <summary>How far a defense reaches, in cells.</summary>
		public float Range { get; set; }

		/// <summary>How many minions a spawning building sends on patrol.</summary>
		public int PatrolMinions { get; set; }
	}
}
