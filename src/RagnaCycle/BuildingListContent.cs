using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The construction screen: one line for each kind of building of the data file, with its price; picking
	/// one starts its construction.
	/// </summary>
	public class BuildingListContent : MonoBehaviour
	{
		[SerializeField] private RagnaUIText linePrefab;

		[Inject] private GameDataModel gameDataModel;
		[Inject] private PopupManager popupManager;
		[Inject] private MapSignal.ConstructBuildingSignal constructBuildingSignal;

		public void Init()
		{
			foreach (Transform line in transform)
			{
				Destroy(line.gameObject);
			}
			foreach (var template in gameDataModel.BuildingModel)
			{
				if (template.Type != BuildingType.MainBuilding)
				{
					var line = Instantiate(linePrefab, transform);
					line.name = "Building" + template.Id;
					line.text = template.Id + " " + template.Name.ToLocalizedString() + " " + string.Join("/", template.Cost.Resources);
				}
			}
		}

		public void Select(int buildingTemplateId)
		{
			popupManager.Hide(Popup.BuildingList);
			constructBuildingSignal.Fire(new BuildingVO(gameDataModel.BuildingModel.Get(buildingTemplateId), 1));
		}
	}
}
