namespace RagnaCycle
{
	/// <summary>
	/// The five tabs of the main screen, in their order on the tab strip.
	/// </summary>
	public enum TabName
	{
		None,
		Shop,
		Hero,
		Home,
		Colony,
		Battle
	}
}
