/*
 * Holds the two views of one chart symbol: the symbol model, set on the main thread, and an
 * IThreadSafeChartSymbol snapshot, set on the UI thread. Each setter or raise method fires its own
 * event. One shared TaskCompletionSource completes the first time a UI-thread symbol is set, and
 * later sets leave it completed, so waiters can await the first snapshot.
 */
using Core.Framework.Extension.Exceptions;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using System;
using System.Threading.Tasks;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Symbol
{
    public class ChartSymbolWrapper : IChartSymbolWrapper
    {
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();
        public IThreadSafeChartSymbol UIThreadSymbol { get; private set; }

        public ISymbol MainThreadSymbolModel { get; private set; }

        public event Action MainThreadReplaced;

        public event Action UIThreadQuotesChanged;

        public event Action UIThreadReplaced;

        /// <summary>
        /// Completes once a UI-thread symbol exists. A cancellation from one caller cancels
        /// only that caller's wait.
        /// </summary>
        public Task WaitForUIThreadSymbolAsync(IPublicCancellationToken cancellationToken)
        {
            // A symbol is already present, so the shared source is completed here in case it is
            // not yet; TrySetResult does nothing if it already is, and the returned task has
            // finished.
            if (UIThreadSymbol != null)
            {
                _taskCompletionSource.TrySetResult(null);
            }
            else
            {
                // Each caller gets its own waiter. Cancelling it cancels only that caller's task,
                // never the shared source that other callers await.
                var waiter = new TaskCompletionSource<object>();
                cancellationToken.Register(() => { waiter.TrySetCanceled(); });
                // With ExecuteSynchronously the waiter normally completes on the thread that
                // completes the shared source, inside SetUIThreadSymbol.
                _taskCompletionSource.Task.ContinueWith(_ => waiter.TrySetResult(null), TaskContinuationOptions.ExecuteSynchronously);
                return waiter.Task;
            }

            return _taskCompletionSource.Task;
        }

        public void SetUIThreadSymbol(IThreadSafeChartSymbol chartSymbol)
        {
            ThreadAssert.IsUI();
            UIThreadSymbol = chartSymbol.NotNull(nameof(chartSymbol));

            // Only the first call changes the task; later replacements of the snapshot go through
            // UIThreadReplaced instead.
            _taskCompletionSource.TrySetResult(null);
        }

        public void SetSymbolModel(ISymbol symbolModel)
        {
            ThreadAssert.IsMain();

            MainThreadSymbolModel = symbolModel;
            MainThreadReplaced.Raise();
        }

        public void RaiseQuotesChanged()
        {
            UIThreadQuotesChanged.Raise();
        }

        public void RaiseChanged()
        {
            UIThreadReplaced.Raise();
        }
    }
}
