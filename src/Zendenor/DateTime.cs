/*
 * Gives the current UTC time as fractional seconds since the Unix epoch; Scheduler uses it for due
 * times.
 */
using System;

namespace Zendenor
{
	public class DateTime
	{
		public DateTime()
		{

		}

		public static double GetUTCTimeInSeconds()
		{
			var baseDate = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			var currentDate = System.DateTime.UtcNow;
			var epochTotalSeconds = (currentDate - baseDate).TotalSeconds;

			return epochTotalSeconds;
		}
	}
}
