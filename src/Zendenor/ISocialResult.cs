namespace Zendenor
{
    /// <summary>
    /// Social result interface.
    /// </summary>
    public interface ISocialResult
    {
        /// <summary>
        /// Gets a value indicating whether this request is a success or not.
        /// </summary>
        /// <value><c>true</c> if success; otherwise, <c>false</c>.</value>
		bool Success { get; }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        object Data { get; }

        /// <summary>
        /// Gets the result code.
        /// </summary>
        /// <value>The result code.</value>
		int ResultCode { get; }

        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>The error.</value>
        string Error { get; }
    }
}
