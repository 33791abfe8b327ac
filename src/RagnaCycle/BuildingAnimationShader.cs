using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// The tint of a building's shader: how red it is (where it cannot be dropped) and whether it blinks
	/// (selected).
	/// </summary>
	public class BuildingAnimationShader : MonoBehaviour
	{
		public float RedAmount { get; private set; }

		public bool IsBlinking { get; private set; }

		public void PlayRedEffect(float amount)
		{
			RedAmount = amount;
		}

		public void PlaySelectionBlink(bool blink)
		{
			IsBlinking = blink;
		}
	}
}
