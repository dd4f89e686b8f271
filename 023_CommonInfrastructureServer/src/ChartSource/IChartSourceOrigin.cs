/*
 * One chart series for a symbol and frame period. It is initialized, reloaded or extended with
 * history asynchronously, and it reports progress, errors and live updates through events rather
 * than return values. Consumers take tokens from CreateToken and hand them back with RevokeToken;
 * TokensRevoked passes the origin itself, and HasActiveTokens shows whether any are held. It is
 * disposable.
 */
using System;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;

namespace Common.Infrastructure.Server.ChartSource;

public interface IChartSourceOrigin : IDisposable
{
    bool HasActiveTokens { get; }
    string SymbolName { get; }
    ChartFramePeriod FramePeriod { get; }
    int Count { get; }
    bool IsInitialLoaded { get; }
    bool IsLoading { get; }
    bool HasMoreHistory { get; }
    IChartSourceError? Error { get; }

    void Initialize();
    void ReloadAsync();

    IChartSourceToken CreateToken();
    void RevokeToken(IChartSourceToken token);
    event Action<IChartSourceOrigin>? TokensRevoked;

    void LoadHistoryAsync();

    event Action? InitialLoaded;
    event Action<int>? HistoryLoaded;
    event Action<int, bool>? LiveDataUpdated;
    event Action? ErrorHandled;
    event Action? IsLoadingChanged;

    void InvokeCommand(IChartSourceCommand command);

    DateTimeKey GetOpenTimeByIndex(int index);
    int GetIndexByOpenTime(DateTimeKey openTime, bool estimate);
}
