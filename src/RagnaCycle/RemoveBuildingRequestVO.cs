namespace RagnaCycle
{
	/// <summary>
	/// Asks the server to remove a building.
	/// </summary>
	public class RemoveBuildingRequestVO
	{
		public RemoveBuildingRequestVO(int slotId)
		{
			SlotId = slotId;
		}

		public int SlotId { get; private set; }
	}
}
