using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// A building's model on the map, with the shader part that tints it.
	/// </summary>
	public class BuildingAI : MonoBehaviour
	{
		public BuildingAnimationShader animationShader;
	}
}
