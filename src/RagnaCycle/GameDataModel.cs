using Newtonsoft.Json;
using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// The game's data, read from the GameData file of Resources.
	/// </summary>
	public class GameDataModel
	{
		public GameDataModel()
		{
			JsonConvert.PopulateObject(Resources.Load<TextAsset>("GameData").text, this);
		}

		public GameConfigs GameConfigs { get; private set; } = new GameConfigs();
	}
}
