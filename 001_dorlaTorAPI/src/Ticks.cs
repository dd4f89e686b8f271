using System;
using dorlaTor.API.Collections;

namespace dorlaTor.API
{
    /// <summary>
    /// The ticks of one symbol, oldest first.
    /// </summary>
    public interface Ticks : IReadonlyList<Tick>
    {
        new Tick this[int index] { get; }

        Tick LastTick { get; }

        /// <summary>
        /// Last(0) is the newest tick, Last(1) the one before it.
        /// </summary>
        Tick Last(int index);

        string SymbolName { get; }

        int LoadMoreHistory();

        void LoadMoreHistoryAsync();

        void LoadMoreHistoryAsync(Action<TicksHistoryLoadedEventArgs> callback);

        event Action<TicksHistoryLoadedEventArgs> HistoryLoaded;

        event Action<TicksHistoryLoadedEventArgs> Reloaded;

        event Action<TicksTickEventArgs> Tick;
    }
}
