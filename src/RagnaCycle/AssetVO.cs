using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// Where an asset lies in Resources, by id.
	/// </summary>
	public class AssetVO : IIdentifiableVO
	{
		public int Id { get; set; }

		public string Path { get; set; }

		public string Name { get; set; }
	}
}
