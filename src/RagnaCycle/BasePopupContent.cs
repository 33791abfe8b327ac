using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The content of a popup: which popup it fills, and the sounds it plays.
	/// </summary>
	public abstract class BasePopupContent : MonoBehaviour
	{
		[Inject] protected AudioManager audioManager;

		public abstract Popup Type { get; }
	}
}
