/*
 * Mirrors the server clock: Fill sets the debug flag, season end and current time from the login
 * answer. Tick then adds one second per second of unscaled frame time, recomputing the season's
 * remaining seconds on each step.
 */
using Newtonsoft.Json.Linq;
using UniRx;
using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The server's clock and season, set at login and ticking each second from then on.
	/// </summary>
	public class ServerModel : ITickable
	{
		private long seasonEnd;
		private float elapsed;

		public ReactiveProperty<int> UTCTime { get; private set; } = new ReactiveProperty<int>();

		public ReactiveProperty<int> SeasonRemainingTime { get; private set; } = new ReactiveProperty<int>();

		public bool IsDebug { get; private set; }

		public void Fill(JObject login)
		{
			IsDebug = (bool)login["debug"];
			seasonEnd = (long)login["seasonEnd"];
			elapsed = 0;
			SetTime((int)(long)login["serverTime"]);
		}

		public void Tick()
		{
			elapsed += Time.unscaledDeltaTime;
			// Steps only once UTCTime is positive, and leftover fractions carry over: 2.3 s gives
			// two steps and keeps 0.3.
			for (; elapsed >= 1 && UTCTime.Value > 0; elapsed -= 1)
			{
				SetTime(UTCTime.Value + 1);
			}
		}

		private void SetTime(int time)
		{
			UTCTime.Value = time;
			SeasonRemainingTime.Value = (int)(seasonEnd - time);
		}
	}
}
