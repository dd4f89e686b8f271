/*
 * Holds the immutable outcome of one settings load. Success carries data and a null error, and
 * failure carries an error code and null data. Because the constructor is private, the two
 * factories are the only way to create these results.
 */
using JetBrains.Annotations;
using Common.Domain.Promises;
using Mobile.CrossDomain.Messages.SymbolsApi;

namespace Mobile.AlgoModel.SymbolsApi
{
    public class BigSymbolSettingsDataPromiseResult : PromiseResult
    {
        private BigSymbolSettingsDataPromiseResult(bool succeed, SymbolInfoData data,
                                                   BigSymbolSettingsDataPromiseError? error)
            : base(succeed)
        {
            Data = data;
            Error = error;
        }

        public SymbolInfoData Data { get; }

        /// <summary>
        /// This is null on success. The settings controller filters on it when it builds its error
        /// list.
        /// </summary>
        public BigSymbolSettingsDataPromiseError? Error { get; }

        [NotNull]
        public static BigSymbolSettingsDataPromiseResult CreateSuccess([NotNull] SymbolInfoData data)
        {
            return new BigSymbolSettingsDataPromiseResult(true, data, null);
        }

        [NotNull]
        public static BigSymbolSettingsDataPromiseResult CreateFailed(BigSymbolSettingsDataPromiseError error)
        {
            return new BigSymbolSettingsDataPromiseResult(false, null, error);
        }
    }
}
