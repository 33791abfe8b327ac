using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The colony map of the Main scene.
	/// </summary>
	public class MapView : MonoBehaviour
	{
		[Inject] private MapModel mapModel;

		public bool IsTombstonesToRecolt()
		{
			return mapModel.Tombstones.Count > 0;
		}
	}
}
