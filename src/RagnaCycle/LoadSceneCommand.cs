using UnityEngine.SceneManagement;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Loads a scene by name.
	/// </summary>
	public class LoadSceneCommand : Command<string>
	{
		protected override void Execute(string sceneName)
		{
			SceneManager.LoadScene(sceneName);
		}
	}
}
