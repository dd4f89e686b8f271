/*
 * Extends the chart source promise result with a live value of any type, and is built only through
 * the success and failure factories.
 */
using Common.Domain.ChartSource;

namespace Common.Infrastructure.Server.ChartSource
{
	public class ChartSourceWithLiveDataPromiseResult<T> : ChartSourcePromiseResult
	{
		private ChartSourceWithLiveDataPromiseResult(bool succeed, IChartSourceData loadedData, T liveData, Common.Domain.Chart.ChartSource.IChartSourceError error)
			: base(succeed, loadedData, error)
		{
			LiveData = liveData;
		}

		public T LiveData { get; }

		public static ChartSourceWithLiveDataPromiseResult<T> CreateSuccess(IChartSourceData loadedData, T liveData)
		{
			return new ChartSourceWithLiveDataPromiseResult<T>(true, loadedData, liveData, null);
		}

		public static ChartSourceWithLiveDataPromiseResult<T> CreateFail(Common.Domain.Chart.ChartSource.ChartSourceErrorType sourceError)
		{
			// On failure there is no loaded data, LiveData is default(T), and the error wraps the
			// given error type.
			return new ChartSourceWithLiveDataPromiseResult<T>(false, null, default(T), new Common.Domain.Chart.ChartSource.ChartSourceError(sourceError));
		}
	}
}
