/*
 * Starts a promise-based detection of the default currency that can be cancelled.
 */
using System.Threading;
using Common.Domain.Promises;

namespace Common.ViewModels.Services
{
	public interface IDefaultCurrencyDetectingService
	{
		IPromise<DetectDefaultCurrencyResult> DetectDefaultCurrency(CancellationToken cancellationToken);
	}
}
