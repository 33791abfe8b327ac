namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// Represents the result of performing an operation upon a <see cref="Com.Google.Android.Gms.Common.Api.GoogleApiClient" />. \<p \>Methods that
	///  return this interface will not be blocked waiting for the operation to complete. Instead, they
	///  can be used in conjunction with either a <see cref="Com.Google.Android.Gms.Common.Api.PendingResult" /> or <see cref="Com.Google.Android.Gms.Common.Api.ResultCallback{T}" />.
	///  For example, this interface would be used in the following manner. \<p \>
	///  \<pre class="prettyprint"\>
	///  someAsyncOperation(arg1, arg2).setResultCallback(new ResultCallback\<SomeResult\>() {
	///      \@Override
	///      public void onResult(SomeResult someResult) {
	///          // Use the result.
	///      }
	///  }); \</pre\>
	///  If you need your thread to block waiting for the operation to complete, see the methods in
	///  <see cref="Com.Google.Android.Gms.Common.Api.PendingResult" />.</summary>
	/// <since version="1" />
	public interface Result
	{
		/// <summary>Gets the status object representing the low-level status of this API client.</summary>
		/// <returns>The status object associated with this result.</returns>
		/// <since version="1" />
		Status getStatus();
	}

	/// <summary>A callback that gets invoked when results are available.To be implemented by applications.</summary>
	/// <since version="1" />
	public interface ResultCallback<R> where R : Result
	{
		/// <summary>Called when the result is ready.</summary>
		/// <since version="1" />
		void onResult(R arg_Result_1);
	}
}
