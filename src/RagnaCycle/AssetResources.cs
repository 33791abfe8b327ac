using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// The prefabs that the game's code instantiates by reference.
	/// </summary>
	public class AssetResources : ScriptableObject
	{
		public BuildingSelection buildingSelectionIndicator;
		public GameObject fpsCounter;
		public RecordingTool recordingTool;
	}
}
