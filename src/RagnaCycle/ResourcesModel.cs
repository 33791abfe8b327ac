using System.Linq;
using UniRx;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The player's balances and their caps. Each new balance from the server fires the
	/// resources-updated signal with the change.
	/// </summary>
	public class ResourcesModel<T> where T : ResourcesVO
	{
		[Inject] private ModelSignal.ResourcesModelResourcesUpdatedSignal resourcesUpdatedSignal;

		public ReactiveProperty<T> Resources { get; private set; } = new ReactiveProperty<T>();

		public T MaxResources { get; set; }

		public bool HasEnoughResources(ResourcesVO cost)
		{
			for (int i = 0; i < cost.Resources.Count; ++i)
			{
				if (Resources.Value.Resources[i] < cost.Resources[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Sets the new balances; when one of them changed, the signal carries the change per currency.
		/// </summary>
		public void SetResources(T resources, ResourcesReason reason, int id = 0, bool firstHCSpent = false)
		{
			var old = Resources.Value;
			var delta = new ResourcesVO(resources.Resources.Select((amount, i) => amount - (old == null ? 0 : old.Resources[i])));
			Resources.Value = resources;
			if (delta.Resources.Any(amount => amount != 0))
			{
				resourcesUpdatedSignal.Fire(delta, reason, id, firstHCSpent);
			}
		}
	}
}
