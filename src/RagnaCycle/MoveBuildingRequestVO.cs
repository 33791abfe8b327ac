namespace RagnaCycle
{
	/// <summary>
	/// Asks the server to move a building to a corner cell.
	/// </summary>
	public class MoveBuildingRequestVO
	{
		public MoveBuildingRequestVO(int slotId, float x, float y, float z)
		{
			SlotId = slotId;
			X = x;
			Y = y;
			Z = z;
		}

		public int SlotId { get; private set; }
		public float X { get; private set; }
		public float Y { get; private set; }
		public float Z { get; private set; }
	}
}
