using Zendenor;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The game's assets: those it holds by reference, and those it loads by id through Resources.
	/// </summary>
	public class GlobalResourcesManager
	{
		[Inject] private GameDataModel gameDataModel;

		private readonly IResourcesManager resourcesManager = new UnityResourcesManager();

		[Inject] private AssetResources assetResources;

		public AssetResources AssetResources { get { return assetResources; } }

		/// <summary>The asset of the data file's asset id, loaded once; null when missing or of another type.</summary>
		public T GetResourceById<T>(int id) where T : UnityEngine.Object
		{
			AssetVO asset = gameDataModel.AssetModel.Get(id);
			return asset == null ? null : resourcesManager.Load(asset.Path, asset.Name) as T;
		}
	}
}
