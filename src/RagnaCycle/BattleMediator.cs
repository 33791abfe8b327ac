using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// The battle of the Game scene, reachable from its units while the scene runs.
	/// </summary>
	public class BattleMediator : MonoBehaviour
	{
		[SerializeField] private CameraController battleCamera;

		public static BattleMediator Instance { get; private set; }

		public CameraController CameraController { get { return battleCamera; } }

		private void Awake()
		{
			Instance = this;
		}

		private void OnDestroy()
		{
			if (Instance == this)
			{
				Instance = null;
			}
		}
	}
}
