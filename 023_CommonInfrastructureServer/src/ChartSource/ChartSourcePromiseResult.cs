/*
 * Carries the outcome of a chart-source load: a success flag plus either the loaded data or an
 * error. A successful result always has a null Error, and a failed one always has null LoadedData.
 * The factory methods turn a symbol lookup error or an error type into a failed result.
 */
using Common.Domain.Chart;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartSource;
using Common.Domain.Promises;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.ChartSource
{
    public class ChartSourcePromiseResult : PromiseResult
    {
        protected ChartSourcePromiseResult(bool succeed, IChartSourceData loadedData, IChartSourceError error)
            : base(succeed)
        {
            LoadedData = loadedData;
            Error = error;
        }

        #region Base members

        public IChartSourceData LoadedData { get; }
        public IChartSourceError Error { get; }

        #endregion

        public static ChartSourcePromiseResult CreateFailed(GetSymbolError? getSymbolError)
        {
            // Only SymbolNotFound gets its own error type; null and every other lookup error
            // become Unknown.
            return CreateFailed(getSymbolError == GetSymbolError.SymbolNotFound
                ? ChartSourceErrorType.SymbolNotFound
                : ChartSourceErrorType.Unknown);
        }

        public static ChartSourcePromiseResult CreateSuccess(IChartSourceData loadedData)
        {
            return new ChartSourcePromiseResult(true, loadedData, null);
        }

        public static ChartSourcePromiseResult CreateFailed(ChartSourceErrorType errorType)
        {
            // Wraps the error type in a new ChartSourceError, with null as its second argument.
            return new ChartSourcePromiseResult(false, null, new ChartSourceError(errorType, null));
        }

        public static ChartSourcePromiseResult CreateFailed(IChartSourceError error)
        {
            return new ChartSourcePromiseResult(false, null, error);
        }
    }
}
