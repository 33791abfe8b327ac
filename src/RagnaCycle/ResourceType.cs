namespace RagnaCycle
{
	/// <summary>
	/// The currencies, in the order of ResourcesVO.Resources: premium (bucks), special, soft 1 (iron) and
	/// soft 2 (coins).
	/// </summary>
	public enum ResourceType
	{
		Premium,
		Special1,
		Soft1,
		Soft2,
		NumberOfResources
	}
}
