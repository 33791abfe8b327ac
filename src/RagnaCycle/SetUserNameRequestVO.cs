namespace RagnaCycle
{
	/// <summary>
	/// Asks the server to rename the player.
	/// </summary>
	public class SetUserNameRequestVO
	{
		public SetUserNameRequestVO(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}
}
