using UnityEngine;


/// <summary>
/// Dont destroy on load.
/// </summary>
namespace RagnaCycle
{
	public class Dontdestroy : MonoBehaviour {
	
		private void Awake() {
            DontDestroyOnLoad(gameObject);
	    }

	}
}
