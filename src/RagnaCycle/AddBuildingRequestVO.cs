namespace RagnaCycle
{
	/// <summary>
	/// Asks the server for a new building of a kind at a corner cell, converting missing resources to premium
	/// when allowed.
	/// </summary>
	public class AddBuildingRequestVO
	{
		public AddBuildingRequestVO(float x, int buildingId, float y, float z, bool convertMissingResources)
		{
			X = x;
			BuildingId = buildingId;
			Y = y;
			Z = z;
			ConvertMissingResources = convertMissingResources;
		}

		public float X { get; private set; }
		public int BuildingId { get; private set; }
		public float Y { get; private set; }
		public float Z { get; private set; }
		public bool ConvertMissingResources { get; private set; }
	}
}
