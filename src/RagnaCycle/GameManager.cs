namespace RagnaCycle
{
	/// <summary>
	/// The game's state kept across scenes.
	/// </summary>
	public class GameManager
	{
		public TabName LastActiveTab { get; set; } = TabName.Home;
	}
}
