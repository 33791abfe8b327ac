using System;

namespace Zendenor
{
	/// <summary>
	/// Server request interface.
	/// </summary>
    public interface IServerRequest<IN, OUT> where IN : IServerRequest<IN, OUT> where OUT : IServerResponse
	{
		/// <summary>
		/// Gets or sets the service identifier.
		/// </summary>
		/// <value>The service identifier.</value>
		string ServiceId { get; set; }

		/// <summary>
		/// Gets the data.
		/// </summary>
		/// <value>The data.</value>
		IDataObject Data { get; }

		/// <summary>
		/// Send the specified response.
		/// </summary>
		/// <param name="response">Response.</param>
        void Send(Action<OUT> response);
	}
}
