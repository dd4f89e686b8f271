/*
 * Adapts a delegate to the history promise factory interface, so the retrying promise can create a
 * new request for each attempt. Each Create invokes the delegate again.
 */
using System;
using Common.Domain.Promises;
using Common.Infrastructure.Server.ChartSource.RangeBars;

namespace Common.Infrastructure.Server.ChartSource.FrequencyLimit
{
	public class GetHistoryBarsPromiseFactoryWrapper<T> : IGetHistoryBarsPromiseFactory<T>
	{
		private readonly Func<IPromise<ChartSourceWithLiveDataPromiseResult<T>>> _actualFactory;

		public GetHistoryBarsPromiseFactoryWrapper(
		  Func<IPromise<ChartSourceWithLiveDataPromiseResult<T>>> actualFactory)
		{
			_actualFactory = actualFactory;
		}

		public IPromise<ChartSourceWithLiveDataPromiseResult<T>> Create()
		{
			return _actualFactory.Invoke();
		}
	}
}
