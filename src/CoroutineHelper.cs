/*
 * Keeps one persistent instance reachable through Instance. A later copy destroys only its own
 * component, not its GameObject.
 */
using UnityEngine;
using Opencoding.CommandHandlerSystem;

public class CoroutineHelper : MonoBehaviour
{
	private static CoroutineHelper instance;
	
	public static CoroutineHelper Instance { get { return instance; }}

	private void Awake()
	{
		if (instance != null)
		{
			Destroy(this);
		}

		else
		{
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
	}
}
