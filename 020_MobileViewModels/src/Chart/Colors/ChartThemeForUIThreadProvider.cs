/*
 * Tracks the chart theme on the UI thread and raises Changed only when the value really changes.
 * The constructor subscribes to the application theme provider and computes the first theme, and
 * each application theme change recomputes it. A full-screen chart on Android is forced to Light;
 * every other case copies the application theme. Dispose, also on the UI thread, detaches from the
 * application provider.
 */
using System;
using Common.Domain.TestInstrumentation;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Main;

namespace Mobile.ViewModels.Chart.Colors
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IChartThemeForUIThreadProvider))]
    public sealed class ChartThemeForUIThreadProvider : MemoryTrackingObject, IChartThemeForUIThreadProvider
    {
        private readonly IApplicationThemeForUIThreadProvider _applicationThemeForUIThreadProvider;
        private readonly ChartSize _chartSize;
        private readonly IPlatformKindProvider _platformKindProvider;
        private Theme _theme;

        public ChartThemeForUIThreadProvider(ChartSize chartSize, IPlatformKindProvider platformKindProvider,
            IApplicationThemeForUIThreadProvider applicationThemeForUIThreadProvider)
        {
            ThreadAssert.IsUI();
            _chartSize = chartSize;
            _platformKindProvider = platformKindProvider;
            _applicationThemeForUIThreadProvider = applicationThemeForUIThreadProvider;

            _applicationThemeForUIThreadProvider.Changed += UpdateTheme;

            // Runs before any handler can attach, so a Changed raise here reaches no one.
            UpdateTheme();
        }

        public event Action Changed;

        public Theme Theme
        {
            get => _theme;
            private set
            {
                ThreadAssert.IsUI();

                // Equal values return early, so an application change that leaves the chart theme
                // unchanged raises nothing, e.g. on a forced-Light chart.
                if (_theme == value)
                {
                    return;
                }

                _theme = value;

                Changed.Raise();
            }
        }

        private void UpdateTheme()
        {
            ThreadAssert.IsUI();

            // Unlike MainThreadChartColorsViewModel, this ignores the DarkThemeForFullScreenChart
            // option.
            if (_chartSize == ChartSize.FullScreen && _platformKindProvider.IsAndroid)
            {
                Theme = Theme.Light;
                return;
            }

            Theme = _applicationThemeForUIThreadProvider.Theme;
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();
            _applicationThemeForUIThreadProvider.Changed -= UpdateTheme;
        }
    }
}
