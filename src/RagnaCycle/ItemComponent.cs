using UnityEngine;
using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// A part of a unit or building; an inactive part stays passive.
	/// </summary>
	public abstract class ItemComponent : MonoBehaviour, IItemComponent
	{
		[SerializeField] private bool isActive = true;

		public bool IsActive
		{
			get { return isActive; }
			set { isActive = value; }
		}

		public virtual void Reset()
		{
		}
	}
}
