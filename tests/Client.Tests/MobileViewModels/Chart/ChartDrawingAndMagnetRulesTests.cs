/*
 * Tests crosshair price snapping and the filter that picks drawings for the UI-thread layer. The
 * fakes hold a single bar, and their date-time service maps every time to index 0. The magnet
 * provider is built with real close and OHLC strategies through Factory delegates, so GetStrategy
 * chooses between them by plot type and snapping reads that one bar. The drawing test uses a
 * minimal drawing that carries only a symbol and a drawing type.
 */
using System;
using Client.Tests.Support;
using Common.Domain.ChartFrames;
using Common.Domain.DataSeries;
using Common.Domain.TrendBars;
using Common.Domain.TrendBars.ExtrapolationBars;
using Core.Framework.Extension.System;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Chart.Crosshair.Magnetic;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;
using Xunit;

namespace Client.Tests.MobileViewModels.Chart
{
    public class ChartDrawingAndMagnetRulesTests
    {
        // One bar: open 1.0, high 1.5, low 0.8, close 1.2.
        [Theory]
        [InlineData(ChartPlotType.CandleSticks, 1.45, 1.5)]
        [InlineData(ChartPlotType.Bars, 0.85, 0.8)]
        [InlineData(ChartPlotType.Line, 1.45, 1.45)]
        [InlineData(ChartPlotType.Line, 1.25, 1.2)]
        [InlineData(ChartPlotType.Dots, 1.45, 1.45)]
        [InlineData(ChartPlotType.Area, 1.15, 1.2)]
        public void Crosshair_SnapsToOhlcOnBarPlots_AndOnlyToCloseOnSingleValuePlots(ChartPlotType plotType, double price, double expected)
        {
            // Candle and bar plots snap to the nearest OHLC price: 1.45 is 0.05 from high 1.5, and
            // 0.85 is 0.05 from low 0.8. Single-value plots snap only to close 1.2, so 1.25 and
            // 1.15 move to it, but 1.45 is 0.25 away and stays unchanged.
            var dataManager = new OneBarDataManager(open: 1.0, high: 1.5, low: 0.8, close: 1.2);
            var provider = CreateProvider(dataManager);

            // OneBarDateTimeService maps every time to index 0, so the time passed here does not
            // change the result.
            var snapped = provider.GetStrategy(plotType).SnapPriceIfNeeded(price, DateTime.UtcNow, 0.1);

            // Compared to 10 decimal places so floating-point rounding in the snap does not fail
            // the test.
            Assert.Equal(expected, snapped, 10);
        }

        [Fact]
        public void Crosshair_HasAMagnetForEveryPlotType()
        {
            var dataManager = new OneBarDataManager(1, 1, 1, 1);
            var provider = CreateProvider(dataManager);

            // Goes over every value the enum defines, so a plot type without a strategy fails
            // here.
            foreach (ChartPlotType plotType in Enum.GetValues(typeof(ChartPlotType)))
            {
                Assert.NotNull(provider.GetStrategy(plotType));
            }
        }

        [Fact]
        public void UIThreadDrawingFilter_LetsThroughOnlyDrawingsOfTheSymbolThatTheUIThreadLayerDraws()
        {
            // The delegate gives the symbol the layer draws, fixed at EURUSD.
            var filter = new DrawingForUIThreadFilter(() => "EURUSD");

            foreach (DrawingType drawingType in Enum.GetValues(typeof(DrawingType)))
            {
                var drawing = new Drawing("EURUSD", drawingType);
                // Only matching drawings are converted, so a throw from the conversion means the
                // filter let through a type the layer cannot draw.
                if (filter.Matches(drawing))
                {
                    // Every drawing let through is turned into a UI-thread drawing, which throws
                    // for kinds that layer does not draw.
                    drawingType.ToUITreadDrawingType();
                }
            }

            // TrendLine and FibonacciRetracement pass, Rectangle is refused by its type, and a Ray
            // on GBPUSD is refused by its symbol.
            Assert.True(filter.Matches(new Drawing("EURUSD", DrawingType.TrendLine)));
            Assert.True(filter.Matches(new Drawing("EURUSD", DrawingType.FibonacciRetracement)));
            Assert.False(filter.Matches(new Drawing("EURUSD", DrawingType.Rectangle)));
            Assert.False(filter.Matches(new Drawing("GBPUSD", DrawingType.Ray)));
        }

        /// <summary>
        /// The strategy factories build a real close or OHLC strategy from the data manager and
        /// date-time service they are given.
        /// </summary>
        private static MagneticPriceStrategyProvider CreateProvider(OneBarDataManager dataManager)
        {
            return new MagneticPriceStrategyProvider(dataManager, new OneBarDateTimeService(),
                new Factory<IUIThreadReadOnlyDataManager, IDateTimeCalculationService, ICloseMagneticStrategy>((d, s) => new CloseMagneticStrategy(d, s)),
                new Factory<IUIThreadReadOnlyDataManager, IDateTimeCalculationService, IOhlcMagneticStrategy>((d, s) => new OhlcMagneticStrategy(d, s)));
        }

        /// <summary>
        /// Only index 0 holds a value; any other index reads NaN, as in a series with one record.
        /// </summary>
        private sealed class Series : IReadOnlyDataSeries<double>
        {
            private readonly double _value;

            public Series(double value) => _value = value;

            public double this[int index] => index == 0 ? _value : double.NaN;
        }

        /// <summary>
        /// Gives only open, high, low and close series and a record count of 1; bid, ask, tick
        /// volume, real-price flags and open time are null.
        /// </summary>
        private sealed class OneBarDataManager : IUIThreadReadOnlyDataManager
        {
            public OneBarDataManager(double open, double high, double low, double close)
            {
                Open = new Series(open);
                High = new Series(high);
                Low = new Series(low);
                Close = new Series(close);
            }

            public IReadOnlyDataSeries<double> Bid => null;
            public IReadOnlyDataSeries<double> Ask => null;
            public IReadOnlyDataSeries<double> Open { get; }
            public IReadOnlyDataSeries<double> High { get; }
            public IReadOnlyDataSeries<double> Low { get; }
            public IReadOnlyDataSeries<double> Close { get; }
            public IReadOnlyDataSeries<double> TickVolume => null;
            public IReadOnlyDataSeries<bool> IsRealBid => null;
            public IReadOnlyDataSeries<bool> IsRealAsk => null;
            public int RecordCount => 1;
            public bool IsHistoryLoaded => true;
            public TimeSeries OpenTime => null;
            public ChartFramePeriod ChartFramePeriod { get; set; }
            /// <summary>
            /// Events never fire, because add and remove do nothing.
            /// </summary>
            public event Action IsHistoryLoadedChanged { add { } remove { } }
            public event Action RecordCountChanged { add { } remove { } }
            public event Action BeforeHistoricalDataChanged { add { } remove { } }
            public event Action AllDataSeriesChanged { add { } remove { } }
            public event Action DataChanged { add { } remove { } }
        }

        /// <summary>
        /// Maps every time to index 0 and every index to DateTime.MinValue.
        /// </summary>
        private sealed class OneBarDateTimeService : IDateTimeCalculationService
        {
            public int? GetIndexByInterpolatedOpenTime(DateTime dateTime) => 0;
            public int? GetIndexByInterpolatedOpenTime(DateTime dateTime, RoundedTo roundedTo) => 0;
            public DateTime GetInterpolatedOpenTime(int index) => DateTime.MinValue;
            public DateTime GetOpenTime(int index) => DateTime.MinValue;
        }

        /// <summary>
        /// Only SymbolName and DrawingType vary; InstanceId is fixed, the style properties are
        /// plain, and the events do nothing.
        /// </summary>
        private sealed class Drawing : IMainThreadDrawing
        {
            public Drawing(string symbolName, DrawingType drawingType)
            {
                SymbolName = symbolName;
                DrawingType = drawingType;
            }

            public string InstanceId => "1";
            public string SymbolName { get; }
            public DrawingType DrawingType { get; }
            public int LineDash { get; set; }
            public int LineWidth { get; set; }
            public Color Color { get; set; }
            public event Action Updated { add { } remove { } }
            public event Action<IMainThreadDrawing> SettingsChanged { add { } remove { } }
        }
    }
}
