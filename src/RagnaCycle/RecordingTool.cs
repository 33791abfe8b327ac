using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// The developers' tool for recording the game, kept across scenes once activated.
	/// </summary>
	public class RecordingTool : MonoBehaviour
	{
		private void Awake()
		{
			DontDestroyOnLoad(gameObject);
			Debug.Log("Recording tool activated");
		}
	}
}
