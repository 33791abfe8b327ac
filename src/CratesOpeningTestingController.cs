/*
 * Test harness that sets up an OpenCrateController with a crate prefab and then drives it from
 * input: a mouse release taps, E taps and then ends, and Space reloads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

// Test
public class CratesOpeningTestingController : MonoBehaviour
{

	#region Fields
	
	[SerializeField] private RagnaCycle.OpenCrateController controller;
	[SerializeField] private GameObject cratePrefab;

	#endregion

	#region Methods
	// Use this for initialization
	void Start()
	{
		if (cratePrefab != null)
		{
			if (controller != null)
			{
				controller.Init(cratePrefab);
				controller.gameObject.SetActive(true);
				controller.Card.localScale = Vector3.zero;
			}
			else
			{
				Debug.LogError("Testing Controller missing");
			}
		}
		else
		{
			Debug.LogError("Crate Prefab missing");
		}
	}

	private void Update()
	{
		// Only one branch runs per frame, checked in order, so a mouse release wins over E or
		// Space in the same frame. Space works even when no controller is set.
		if(Input.GetMouseButtonUp(0) && controller != null)
		{
			controller.Tap();
		}
		else if (Input.GetKeyUp(KeyCode.E) && controller != null)
		{
			controller.Tap();
			controller.End();
		}
		else if (Input.GetKeyUp(KeyCode.Space))
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	} 

	#endregion


}
