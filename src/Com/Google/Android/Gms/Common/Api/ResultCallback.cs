using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api
{
	/**
     * Callback for asynchronous results.
     *
     * @param <R> the result type returned from an execution.
     */
	public interface ResultCallback<R> where R : Result
	{
		/// <summary>
		/// Receives the result of an asynchronous call; R must implement Result.
		/// </summary>
		void onResult (R arg_Result_1);
	}
}
