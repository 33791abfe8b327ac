namespace RagnaCycle
{
	/// <summary>
	/// Asks the server for a cheat, with the admin token, and the cheat's parameter where it takes one.
	/// </summary>
	public class CheatServiceRequestVO
	{
		public CheatServiceRequestVO(int cheat, string token, int parameter = 0)
		{
			Cheat = cheat;
			Token = token;
			Parameter = parameter;
		}

		public int Cheat { get; private set; }
		public string Token { get; private set; }
		public int Parameter { get; private set; }
	}
}
