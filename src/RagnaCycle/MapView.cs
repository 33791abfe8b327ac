using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The colony map of the Main scene: one BuildingSlot for each slot of the map model, its building made
	/// from its template's prefab and centred on its footprint.
	/// </summary>
	public class MapView : MonoBehaviour, IInitializable
	{
		[SerializeField] private NavMeshSurface navMeshSurface;
		[SerializeField] private GameObject grid;

		[Inject] private MapModel mapModel;
		[Inject] private GameDataModel gameDataModel;
		[Inject] private GlobalResourcesManager globalResourcesManager;
		[Inject] private MapSignal.MapReadySignal mapReadySignal;
		[Inject] private ModelSignal.MapModelSlotCreateSlotSignal slotCreateSlotSignal;

		private readonly List<BuildingSlot> slots = new List<BuildingSlot>();

		/// <summary>The map shown.</summary>
		public MapView CurrentMap { get { return this; } }

		/// <summary>
		/// Hears new slots from its injection on, so its slot exists before the colony panel, initialized first,
		/// hears of it.
		/// </summary>
		[Inject]
		private void ListenToNewSlots()
		{
			slotCreateSlotSignal += OnSlotCreated;
		}

		/// <summary>Builds the slots of the map model, then tells the map is ready.</summary>
		public void Initialize()
		{
			foreach (var slot in mapModel.Slots)
			{
				AddSlot(slot);
			}
			mapReadySignal.Fire();
		}

		private void OnDestroy()
		{
			slotCreateSlotSignal -= OnSlotCreated;
		}

		private void OnSlotCreated(SlotVO slotVO)
		{
			if (GetSlot(slotVO) == null)
			{
				AddSlot(slotVO);
			}
		}

		private BuildingSlot AddSlot(SlotVO slotVO)
		{
			var template = gameDataModel.BuildingModel.Get(slotVO.BuildingId);
			var slot = new GameObject("Slot" + slotVO.Id).AddComponent<BuildingSlot>();
			slot.transform.SetParent(transform, false);
			slot.SlotVO = slotVO;
			slot.BuildingVO = new BuildingVO(template, slotVO.Level);
			slot.Building = Instantiate(globalResourcesManager.GetResourceById<GameObject>(template.PrefabAssetId), slot.transform).GetComponent<BuildingAI>();
			var offset = (template.Size - 1) / 2f;
			slot.transform.position = new Vector3(slotVO.GetX + offset, GetYAtCoords(slotVO.GetX + offset, slotVO.GetZ + offset, template.Size, new List<int> { slotVO.Id }), slotVO.GetZ + offset);
			slots.Add(slot);
			return slot;
		}

		/// <summary>A building not yet bought: its slot has the id -1 and is not in the map model.</summary>
		public BuildingSlot CreateSlot(int buildingTemplateId, float x, float y, float z, int level)
		{
			return AddSlot(new SlotVO { Id = -1, BuildingId = buildingTemplateId, Level = level, GetX = x, GetY = y, GetZ = z });
		}

		public void RemoveSlot(BuildingSlot slot)
		{
			slots.Remove(slot);
			Destroy(slot.gameObject);
		}

		public IList<BuildingSlot> GetSlots()
		{
			return slots;
		}

		public BuildingSlot GetSlot(SlotVO slotVO)
		{
			return slots.Find(s => s.SlotVO.Id == slotVO.Id);
		}

		/// <summary>The slot whose building, on that layer, stands on the map point.</summary>
		public BuildingSlot GetSlot(Vector3 point, int layer)
		{
			return slots.Find(s => s.Building.gameObject.layer == layer && s.Covers(point));
		}

		/// <summary>
		/// The height of a footprint centred on (x, z): the ground (0.5), or the top of a building (1.0) when it
		/// overlaps a slot of the map model outside the whitelist.
		/// </summary>
		public float GetYAtCoords(float x, float z, int size, List<int> slotsWhiteList)
		{
			var offset = (size - 1) / 2f;
			return mapModel.GetOverlappingSlot(x - offset, z - offset, size, slotsWhiteList) == null ? 0.5f : 1.0f;
		}

		public List<BuildingAI> GetBuildingsByType(AttackTargetType type)
		{
			return slots.FindAll(s => s.BuildingVO.BuildingTemplate.TargetType == type).ConvertAll(s => s.Building);
		}

		public void ShowGrid(bool show, BuildingType type)
		{
			grid.SetActive(show);
		}

		public void SetActive(bool active)
		{
			gameObject.SetActive(active);
		}

		public void BuildNavMesh()
		{
			navMeshSurface.BuildNavMesh();
		}

		public bool IsTombstonesToRecolt()
		{
			return mapModel.Tombstones.Count > 0;
		}
	}
}
