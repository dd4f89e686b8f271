/*
 * Registers activity-result handlers in two ways: once, returning an int, or for a start-to-end
 * range of request codes, returning an IDisposable. The compiler fills in the caller's member name
 * and file path. ReserveRequestCodesRange reports its outcome as a bool.
 */
using System;
using System.Runtime.CompilerServices;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling
{
	public interface IActivityResultsService
	{
		int RegisterOneTimeHandler(IActivityResultsHandler handler, [CallerMemberName] string callerName = "", [CallerFilePath] string callerFilePath = "");

		IDisposable RegisterRangeHandler(IActivityResultsHandler handler,
			int requestCodesStart,
			int requestCodesEnd,
			[CallerMemberName] string callerName = "",
			[CallerFilePath] string callerFilePath = "");

		bool ReserveRequestCodesRange(int requestCodesStart, int length);
	}
}
