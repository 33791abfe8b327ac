using System.Collections.Generic;

namespace Zendenor
{
	/// <summary>
	/// Analytics target interface.
	/// </summary>
	public interface IAnalyticsTarget
	{
		/// <summary>
		/// Init the specified appId.
		/// </summary>
		/// <param name="appId">App identifier.</param>
		void Init(string appId);

		/// <summary>
		/// Identifies the user.
		/// </summary>
		/// <param name="userId">User identifier.</param>
		void IdentifyUser(string userId);
		
		/// <summary>
		/// Logs the event.
		/// </summary>
		/// <param name="eventName">Event name.</param>
		/// <param name="data">Data.</param>
		void LogEvent(string eventName, IDictionary<string, object> data);

		/// <summary>
		/// Logs the revenue.
		/// </summary>
		/// <param name="productId">Product identifier.</param>
		/// <param name="price">Price.</param>
		/// <param name="currency">Currency.</param>
		/// <param name="receipt">Receipt.</param>
		/// <param name="signature">Signature.</param>
		void LogRevenue(string productId, decimal price, string currency, string receipt, string signature);
	}
}
