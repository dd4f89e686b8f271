using Common.Domain.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.Infrastructure.Tutorial
{
    public partial class UIThreadTutorialAvailabilityValueSource
    {
        /// <summary>
        /// The tutorial is available on the UI thread exactly when the main-thread availability
        /// says so.
        /// </summary>
        private static bool Predicate(ValueSource<bool> tutorialAvailabilityValueSource) => tutorialAvailabilityValueSource.Value;

        /// <summary>
        /// Runs on the main thread once the inner source exists; its changes arrive on the UI
        /// thread and recalculate this value.
        /// </summary>
        private void OnUIThreadValueSourceCreated(IUIThreadValueSource<bool> uiThreadValueSource)
        {
            uiThreadValueSource.Invalidated += Invalidate;
        }

        public override void Dispose()
        {
            _privateCancellationToken.Cancel();
            if (_uiThreadValueSource != null)
            {
                _uiThreadValueSource.Invalidated -= Invalidate;
            }

            base.Dispose();
        }
    }
}
