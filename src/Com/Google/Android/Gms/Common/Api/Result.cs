using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api
{
	/**
     * Representation of the result from a {@link PendingResult}. Every result has a method to request
     * the overall {@link Status} and the result will either be a success or a failure.
     * <p>
     * Some Api extensions define more granularity on to what the result represents. For example a read
     * request on a file or database on a device will tell you whether the data in the result is
     * fresh, stale, or the cached data is what is currently available. But in all cases the actual
     * data is accessed via methods on the result, defined by the type specific extension.
     * <p>
     * Here is an example of how to register for results:
     * <pre>
     * PendingResult pr = SomeApi.asyncOp(myGoogleApiClientInstance, someParameters);
     * pr.addOnResultAvailable(new ResultListener<SomeResult>() {
     * public void onResult(SomeResult r) {
     * if (r.getStatus().isSuccess()) {
     * // read the result some how
     * }
     * else {
     * // Some api defined way to handle the failure
     * }
     * }
     * });
     * </pre>
     *
     * @see PendingResult
     * }
     */
	public interface Result
	{
		/**
         * The status of the task that supplied this result. Use this to determine if the operation
         * succeeded.
         */
		Status getStatus ();
	}
}
