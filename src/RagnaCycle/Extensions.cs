using System.Globalization;

namespace RagnaCycle
{
	/// <summary>
	/// Formats numbers and texts for display.
	/// </summary>
	public static class Extensions
	{
		/// <summary>
		/// Seconds as hours, minutes and seconds ("05:03:09"), with the days before them when there are
		/// some ("2d 05:03:09"); the short form keeps the two largest units ("2d 5h", "3m 9s").
		/// </summary>
		public static string ToTimeString(this int seconds, bool shortFormat)
		{
			int days = seconds / 86400, hours = seconds / 3600 % 24, minutes = seconds / 60 % 60, rest = seconds % 60;
			if (shortFormat)
			{
				return days > 0 ? days + "d " + hours + "h" : hours > 0 ? hours + "h " + minutes + "m" : minutes + "m " + rest + "s";
			}
			var time = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, rest);
			return days > 0 ? days + "d " + time : time;
		}

		/// <summary>
		/// An amount with thousands separators: 12500 gives "12,500".
		/// </summary>
		public static string ToFormattedPrice(this int amount)
		{
			return amount.ToString("#,0", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The text of a key in the data file's localization rows; a key with no row shows as itself.
		/// </summary>
		public static string ToLocalizedString(this string key)
		{
			return GameDataModel.Localize(key);
		}
	}
}
