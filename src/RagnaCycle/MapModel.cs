using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The player's colony map and the grid rules of building on it, filled from the server's login answer.
	/// A building covers Size x Size cells from its slot's corner cell.
	/// </summary>
	public class MapModel
	{
		[Inject] private GameDataModel gameDataModel;
		[Inject] private ModelSignal.MapModelSlotCreateSlotSignal slotCreateSlotSignal;

		public UserMapVO UserMap { get; private set; }

		public List<SlotVO> Slots { get; private set; } = new List<SlotVO>();

		/// <summary>Ids of the slots whose destroyed building left a tombstone to collect.</summary>
		public List<int> Tombstones { get; private set; } = new List<int>();

		public void Fill(JToken map)
		{
			UserMap = map.ToObject<UserMapVO>();
			Slots = map["slots"].ToObject<List<SlotVO>>();
			Tombstones = map["tombstones"].ToObject<List<int>>();
		}

		private int SizeOf(SlotVO slot)
		{
			return gameDataModel.BuildingModel.Get(slot.BuildingId).Size;
		}

		public bool IsInBounds(Vector2 point)
		{
			return point.x >= UserMap.MinX && point.y >= 0 && point.x <= UserMap.MinX + UserMap.Width - 1 && point.y <= UserMap.Height - 1;
		}

		/// <summary>
		/// Whether the footprint from the corner cell (x, z) lies on the map and on no other slot; the slots of
		/// the whitelist do not count. Walls may stand on the map's border row, other buildings keep off it. A
		/// point inside a cell stands for that cell.
		/// </summary>
		public bool IsBuildable(float x, float y, float z, int size, List<int> slotsWhiteList, BuildingType type)
		{
			x = Mathf.Floor(x);
			z = Mathf.Floor(z);
			var margin = (type & BuildingType.Wall) == BuildingType.Wall ? 0 : 1;
			if (x < UserMap.MinX + margin || z < margin || x + size > UserMap.MinX + UserMap.Width - margin || z + size > UserMap.Height - margin)
			{
				return false;
			}
			return GetOverlappingSlot(x, z, size, slotsWhiteList) == null;
		}

		/// <summary>The first slot, outside the whitelist, whose footprint overlaps the given one.</summary>
		public SlotVO GetOverlappingSlot(float x, float z, int size, List<int> slotsWhiteList)
		{
			foreach (var slot in Slots)
			{
				var other = SizeOf(slot);
				if ((slotsWhiteList == null || !slotsWhiteList.Contains(slot.Id)) &&
					x < slot.GetX + other && slot.GetX < x + size && z < slot.GetZ + other && slot.GetZ < z + size)
				{
					return slot;
				}
			}
			return null;
		}

		/// <summary>
		/// The buildable corner cell whose footprint's centre lies nearest to the given point, on the ground
		/// (y 0.5); false when the map has no room left.
		/// </summary>
		public bool ComputeBuildablePosition(int size, Vector3 near, BuildingType type, out Vector3 position)
		{
			position = Vector3.zero;
			var best = float.MaxValue;
			var offset = (size - 1) / 2f;
			for (int x = UserMap.MinX; x < UserMap.MinX + UserMap.Width; x++)
			{
				for (int z = 0; z < UserMap.Height; z++)
				{
					var distance = Vector2.Distance(new Vector2(x + offset, z + offset), new Vector2(near.x, near.z));
					if (distance < best && IsBuildable(x, 0.5f, z, size, null, type))
					{
						best = distance;
						position = new Vector3(x, 0.5f, z);
					}
				}
			}
			return best < float.MaxValue;
		}

		/// <summary>Updates the slot of the same id, or adds the slot and announces it.</summary>
		public void CreateOrUpdateSlot(SlotVO slot)
		{
			var index = Slots.FindIndex(s => s.Id == slot.Id);
			if (index >= 0)
			{
				Slots[index] = slot;
				return;
			}
			Slots.Add(slot);
			slotCreateSlotSignal.Fire(slot);
		}

		public void RemoveSlot(int id)
		{
			Slots.RemoveAll(s => s.Id == id);
		}
	}
}
