namespace RagnaCycle
{
	/// <summary>
	/// The battle the player asked for: a campaign mission (-1: none) or a revenge on a report (null: none).
	/// </summary>
	public class BattleModel
	{
		public int RequestedPVE { get; set; } = -1;

		public string RevengeReportId { get; set; }

		/// <summary>A battle is under way, to return to.</summary>
		public bool IsActive { get; set; }
	}
}
