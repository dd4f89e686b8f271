using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;

namespace Mobile.Droid.miriNex.Infrastructure.Warmup
{
    /// <summary>
    /// Created when the app goes idle after start: while the symbol overview has not been opened
    /// yet, its layout is inflated once, unattached, so the first real opening finds the inflater
    /// and its view types warm.
    /// </summary>
    public class WarmUpServiceManager
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(WarmUpServiceManager));

        private readonly IUIThreadMainActivityProvider _mainActivityProvider;
        private readonly ISymbolOverviewIsWarmupNeededObserver _symbolOverviewIsWarmupNeededObserver;

        public WarmUpServiceManager(IUIThreadDispatcher uiThreadDispatcher, IUIThreadMainActivityProvider mainActivityProvider,
            ISymbolOverviewIsWarmupNeededObserver symbolOverviewIsWarmupNeededObserver)
        {
            _mainActivityProvider = mainActivityProvider;
            _symbolOverviewIsWarmupNeededObserver = symbolOverviewIsWarmupNeededObserver;

            uiThreadDispatcher.ExecuteAsync(WarmUpSymbolOverview);
        }

        private void WarmUpSymbolOverview()
        {
            var mainActivity = _mainActivityProvider.MainActivity;
            if (!_symbolOverviewIsWarmupNeededObserver.IsWarmupNeeded || mainActivity == null)
                return;

            try
            {
                mainActivity.LayoutInflater.Inflate(Resource.Layout.symbol_overview_view, null, false);
                _logger.Info("Symbol overview warmed up");
            }
            catch (Exception e)
            {
                // A warm-up is only an optimization; the screen inflates again when it opens.
                _logger.Warn($"Symbol overview warm-up failed: {e.Message}");
            }
        }
    }
}
