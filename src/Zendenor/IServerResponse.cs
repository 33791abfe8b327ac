using System.Collections.Generic;
	
namespace Zendenor
{
	/// <summary>
	/// Server response interface.
	/// </summary>
    public interface IServerResponse
	{
		/// <summary>
		/// Gets the service identifier.
		/// </summary>
		/// <value>The service identifier.</value>
		string ServiceId { get; }

		/// <summary>
		/// Gets the request identifier.
		/// </summary>
		/// <value>The request identifier.</value>
		string RequestId { get; }

		/// <summary>
		/// Gets a value indicating whether this response is a success.
		/// </summary>
		/// <value><c>true</c> if success; otherwise, <c>false</c>.</value>
		bool Success { get; }

		/// <summary>
		/// Gets the data.
		/// </summary>
		/// <value>The data.</value>
		IDataObject Data { get; }

		/// <summary>
		/// Gets the errors.
		/// </summary>
		/// <value>The errors.</value>
		IDictionary<string, string> Errors { get; }
	}
}
