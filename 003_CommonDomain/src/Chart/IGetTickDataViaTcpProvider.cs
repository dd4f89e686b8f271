/*
 * Requests tick data for a symbol and quote type, over a date range or at one DateTime. Results
 * come through Loaded with the provider and an ITickData array, and failures through LoadingError.
 */
using Common.Domain.Symbols;
using System;

namespace Common.Domain.Chart
{
    public interface IGetTickDataViaTcpProvider
    {
        void GetTickData(DateTime startDateTime, DateTime endDateTime, ISymbol symbol, QuoteType quoteType);

        void StopLoading();

        void GetTickData(DateTime dateTime, ISymbol symbol, QuoteType quoteType);

        event Action<IGetTickDataViaTcpProvider, ITickData[]> Loaded;

        event Action<IGetTickDataViaTcpProvider> LoadingError;
    }
}
