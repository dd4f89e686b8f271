/*
 * Exposes a chart color configuration that follows the current chart theme on the UI thread. The
 * constructor gets its own theme provider for the given chart size, subscribes to that provider's
 * Changed event and resolves the first configuration. Each later theme change resolves the
 * configuration again and notifies bindings. Dispose unsubscribes and then disposes the provider,
 * which this instance created through the factory and so owns.
 */
using System.ComponentModel;
using Common.Domain.TestInstrumentation;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Chart.Colors
{
    [Export(InstanceKind.PerDependency, "Chart", typeof (IChartColorsForUIThreadViewModel))]
    public sealed class ChartColorsForUIThreadViewModel : MemoryTrackingObject,
        IChartColorsForUIThreadViewModel
    {
        public ChartColorsForUIThreadViewModel(IDevFailService devFailService, 
            ChartSize chartSize,
            IColorConfigurationProvider configurationProvider,
            IFactory<ChartSize, IChartThemeForUIThreadProvider> chartThemeProviderFactory)
        {
            _devFailService = devFailService;
            _configurationProvider = configurationProvider;

            _themeProvider = chartThemeProviderFactory.Create(chartSize);

            _themeProvider.Changed += UpdateConfiguration;

            Configuration = _configurationProvider.GetConfiguration(_themeProvider.Theme);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IChartColorConfiguration Configuration { get; private set; }

        private void UpdateConfiguration()
        {
            ThreadAssert.IsUI();

            Configuration = _configurationProvider.GetConfiguration(_themeProvider.Theme);
            // A null property name tells binding listeners that every property may have changed,
            // so one notification covers Configuration.
            PropertyChanged.Raise(this, new PropertyChangedEventArgs(null));
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();

            // A second Dispose call is reported through the dev-fail service and returns early, so
            // the provider is never unsubscribed or disposed twice.
            if (_isDisposed)
            {
                _devFailService.FailIfNeeded(
                    "This view-model can be disposed only from place where it is created");
                return;
            }

            _isDisposed = true;
            // Unsubscribing before disposing stops a late Changed event from reaching this
            // disposed instance.
            _themeProvider.Changed -= UpdateConfiguration;
            _themeProvider.Dispose();
        }

        private readonly IColorConfigurationProvider _configurationProvider;
        private readonly IDevFailService _devFailService;
        private bool _isDisposed;
        private readonly IChartThemeForUIThreadProvider _themeProvider;
    }
}
