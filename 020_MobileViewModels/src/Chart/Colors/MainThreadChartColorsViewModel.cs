/*
 * Keeps the main-thread chart palette current and publishes replacements through the base
 * SetProperty helper. It recalculates on application theme changes and on chart option changes
 * raised on the main thread, and Dispose removes both handlers.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Main;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// Main-thread palette. On Android a chart that is not full screen is always light. A
    /// full-screen chart is dark only when the DarkThemeForFullScreenChart option flag is set.
    /// Other platforms follow the app theme.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof(IMainThreadChartColorsViewModel))]
    public sealed class MainThreadChartColorsViewModel : ViewModel, IMainThreadChartColorsViewModel
    {
        private readonly IApplicationThemeForMainThreadProvider _applicationThemeForMainThreadProvider;
        private readonly ChartSize _chartSize;
        private readonly IColorConfigurationProvider _colorConfigurationProvider;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        private IChartColorConfiguration _configuration;

        public MainThreadChartColorsViewModel(ChartSize chartSize, IThreadSafeChartContext threadSafeChartContext,
            IColorConfigurationProvider colorConfigurationProvider, IPlatformKindProvider platformKindProvider,
            IApplicationThemeForMainThreadProvider applicationThemeForMainThreadProvider)
        {
            _chartSize = chartSize;
            _threadSafeChartContext = threadSafeChartContext;
            _colorConfigurationProvider = colorConfigurationProvider;
            _platformKindProvider = platformKindProvider;
            _applicationThemeForMainThreadProvider = applicationThemeForMainThreadProvider;

            _applicationThemeForMainThreadProvider.Changed += ApplyConfiguration;
            _threadSafeChartContext.ChartOptionContext.ChangedInMainThread +=
                ApplyConfiguration;

            // Set on the field, not through the property, so construction goes around SetProperty.
            _configuration = CalculateConfiguration();
        }

        public IChartColorConfiguration Configuration
        {
            get => _configuration;
            private set => SetProperty(ref _configuration, value);
        }

        private void ApplyConfiguration()
        {
            // Each event recomputes from scratch; GetConfiguration returns one of two fixed
            // objects, so an unchanged theme yields the same reference.
            Configuration = CalculateConfiguration();
        }

        private IChartColorConfiguration CalculateConfiguration()
        {
            Theme theme;
            if (_platformKindProvider.IsAndroid)
            {
                // Options are read from MainThreadValue, matching the ChangedInMainThread event
                // that triggers recalculation.
                theme = _chartSize != ChartSize.FullScreen
                    ? Theme.Light
                    : _threadSafeChartContext.ChartOptionContext.MainThreadValue
                        .HasFlag(ChartOption.DarkThemeForFullScreenChart)
                        ? Theme.Dark
                        : Theme.Light;
            }
            else
            {
                // Chart size and options are ignored here, so option changes recompute but return
                // the same palette.
                theme = _applicationThemeForMainThreadProvider.Theme;
            }

            return _colorConfigurationProvider.GetConfiguration(theme);
        }

        public void Dispose()
        {
            // Both handlers must be removed, since the providers keep this instance reachable
            // through them.
            _applicationThemeForMainThreadProvider.Changed -= ApplyConfiguration;
            _threadSafeChartContext.ChartOptionContext.ChangedInMainThread -=
                ApplyConfiguration;
        }
    }
}
