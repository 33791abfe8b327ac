using System.Collections.Generic;

namespace Zendenor
{
	/// <summary>
	/// Analytics manager interface.
	/// </summary>
	public interface IAnalyticsManager
	{
		/// <summary>
		/// Registers the target.
		/// </summary>
		/// <param name="target">Target.</param>
		void RegisterTarget(IAnalyticsTarget target);

		/// <summary>
		/// Logs the event.
		/// </summary>
		/// <param name="eventName">Event name.</param>
		/// <param name="data">Data.</param>
        void LogEvent(string eventName, IDictionary<string, object> data);

        /// <summary>
        /// Logs the event.
        /// </summary>
        /// <param name="eventName">Event name.</param>
        /// <param name="message">Message.</param>
        /// <param name="value">Value.</param>
        /// <param name="id">Identifier.</param>
		void LogEvent(string eventName, string message = "", int value = int.MinValue, string id = "");

		/// <summary>
		/// Logs the revenue.
		/// </summary>
		/// <param name="productId">Product identifier.</param>
		/// <param name="price">Price.</param>
		/// <param name="currency">Currency.</param>
		/// <param name="receipt">Receipt.</param>
		/// <param name="signature">Signature.</param>
		void LogRevenue(string productId, decimal price, string currency, string receipt, string signature);

		/// <summary>
		/// Identifies the user.
		/// </summary>
		/// <param name="userId">User identifier.</param>
		void IdentifyUser(string userId);
	}
}
