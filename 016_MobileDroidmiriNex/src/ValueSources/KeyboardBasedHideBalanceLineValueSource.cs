/*
 * Boolean value source on the main thread that mirrors the soft-keyboard-visible source. Whenever
 * that source is invalidated, this one invalidates too and then recomputes by reading the source's
 * current Value, so true means the keyboard is showing.
 */
using Mobile.ViewModels.Main.BalanceLine;
using Mobile.ViewModels.ValueSources;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.miriNex.ValueSources
{
    public class KeyboardBasedHideBalanceLineValueSource : ValueSource<bool>, IKeyboardBasedHideBalanceLineValueSource
    {
        private readonly ISoftKeyboardIsVisibleValueSource _softKeyboardIsVisibleValueSource;

        public KeyboardBasedHideBalanceLineValueSource(ISoftKeyboardIsVisibleValueSource softKeyboardIsVisibleValueSource) : base(ThreadKind.Main)
        {
            _softKeyboardIsVisibleValueSource = softKeyboardIsVisibleValueSource;
            // The subscription keeps this object reachable from the keyboard source until Dispose
            // removes the handler.
            _softKeyboardIsVisibleValueSource.Invalidated += SoftKeyboardIsVisibleValueSourceOnInvalidated;
        }

        private void SoftKeyboardIsVisibleValueSourceOnInvalidated()
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            // The value is read on demand rather than cached here, so it always reflects the
            // keyboard source at the time of calculation.
            return _softKeyboardIsVisibleValueSource.Value;
        }

        public void Dispose()
        {
            _softKeyboardIsVisibleValueSource.Invalidated -= SoftKeyboardIsVisibleValueSourceOnInvalidated;
        }
    }
}
