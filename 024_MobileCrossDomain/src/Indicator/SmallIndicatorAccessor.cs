/*
 * Builds indicator instances for algorithm code, turning a typed call such as
 * SimpleMovingAverage(source, 14) into a generic GetIndicator call that carries the indicator
 * class and its argument values. Every request ends in GetInternal. It picks a chart source,
 * checks that any DataSeries arguments belong to that same source, and maps the values onto the
 * indicator class's [Parameter] properties by reflection. It then asks the shared AlgoContext's
 * IndicatorWrapperProvider for a nested indicator. The chart source comes from an explicit Bars or
 * MarketSeries argument, from the first DataSeries argument, or else from the default chart source
 * given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Indicators;
using Common.Indicators.Attributes;
using Core.Framework.Extension.Extensions;
using dorlaTor.API;
using dorlaTor.API.Indicators;
using dorlaTor.API.Internals;
using Mobile.CrossDomain.MarketApi;
using Mobile.CrossDomain.Wrapper;
using DataSeries = dorlaTor.API.DataSeries;

namespace Mobile.CrossDomain.Indicator
{
    /// <summary>
    /// Implements both accessor interfaces with one set of methods. The typed methods further down
    /// are thin wrappers whose argument order must match the order in which reflection returns the
    /// target indicator's [Parameter] properties, because values are matched to properties by
    /// position, not by name.
    /// </summary>
    public class SmallIndicatorAccessor : ISmallIndicatorAccessor, IIndicatorsAccessor
    {
        /// <summary>
        /// Supplies the symbols, market data and indicator wrapper providers used on every request,
        /// and is also handed to GetNested along with each request.
        /// </summary>
        private readonly AlgoContext _algoContext;
        /// <summary>
        /// Chart source used when a call names no series, or when the first DataSeries argument
        /// can't be matched to a chart. The MACD overloads without a source also cast it to Bars to
        /// take its close prices.
        /// </summary>
        private readonly ISmallChartSource _defaultChartSource;

        /// <summary>
        /// Stores the fallback chart source and the shared algorithm context; both are readonly and
        /// kept for the lifetime of the accessor.
        /// </summary>
        public SmallIndicatorAccessor(ISmallChartSource defaultChartSource, AlgoContext algoContext)
        {
            _defaultChartSource = defaultChartSource;
            _algoContext = algoContext;
        }

        /// <summary>
        /// The first DataSeries among parameterValues decides the chart source, and a call without
        /// any DataSeries, such as WilliamsPctR(14), runs on the default chart source. The
        /// DataSeries stays in parameterValues, so it is also assigned to the indicator's matching
        /// parameter property and counts toward the parameter total.
        /// </summary>
        public TIndicator GetIndicator<TIndicator>(params object[] parameterValues) where TIndicator : dorlaTor.API.Indicator
        {
            var chartSource = GetChartSourceFromParametersOrDefault(parameterValues);
            return GetInternal<TIndicator>(chartSource, parameterValues);
        }

        /// <summary>
        /// The Bars object itself is the chart source and must implement ISmallChartSource, or the
        /// explicit cast throws InvalidCastException. Bars is not added to parameterValues, so it
        /// does not count toward the parameter total.
        /// </summary>
        public TIndicator GetIndicator<TIndicator>(Bars bars, params object[] parameterValues) where TIndicator : dorlaTor.API.Indicator
        {
            return GetInternal<TIndicator>((ISmallChartSource)bars, parameterValues);
        }

        /// <summary>
        /// The typed methods below that take a MarketSeries first bind to this overload, because
        /// MarketSeries is a better match than object. The series therefore selects the chart
        /// source and is left out of the parameter values.
        /// </summary>
        [Obsolete]
        public TIndicator GetIndicator<TIndicator>(MarketSeries marketSeries, params object[] parameterValues) where TIndicator : dorlaTor.API.Indicator
        {
            return GetInternal<TIndicator>((ISmallChartSource)marketSeries, parameterValues);
        }

        /// <summary>
        /// Both ArgumentException checks run before any provider is used, so a bad call throws
        /// without loading a symbol. The wrapper's Indicator is cast to TIndicator at the end, and
        /// that cast throws InvalidCastException if the wrapper holds some other type.
        /// </summary>
        private TIndicator GetInternal<TIndicator>(
            ISmallChartSource chartSource,
            object[] parameterValues)
            where TIndicator : dorlaTor.API.Indicator
        {
            var clrIndicatorType = typeof(TIndicator);

            // Example: RelativeStrengthIndex(closeOfChartB, 14) through the params overload picks
            // chart B from the series itself, so this check passes. GetIndicator<T>(barsOfChartA,
            // closeOfChartB, 14) picks chart A and fails, because the series maps to a different
            // chart.
            if (!ValidateChartSource(chartSource, parameterValues))
            {
                throw new ArgumentException(
                    "MarketSeries and source series must be from the same TimeFrame and Symbol",
                    nameof(parameterValues));
            }

            // The count is checked only after the series check, so a call that is wrong in both
            // ways gets the series message.
            if (!TryGetValuesByPropertyName(clrIndicatorType, parameterValues, out var valuesByPropertyName))
            {
                throw new ArgumentException("Incorrect parameters count.", nameof(parameterValues));
            }
            
            // Runs before GetNested on every request, including repeated requests for the same
            // symbol.
            _algoContext.SymbolsProvider.LoadBaseSymbol(chartSource.SymbolName);
            return (TIndicator)_algoContext
                .IndicatorWrapperProvider
                .GetNested(chartSource, clrIndicatorType, valuesByPropertyName, _algoContext)
                .Indicator;
        }
        /// <summary>
        /// Only the first DataSeries argument is used here; any later ones are checked afterwards
        /// by ValidateChartSource. If the lookup returns null, the ?? fallback yields the default
        /// chart source. ValidateChartSource then compares that default with the same null lookup
        /// result, so the request still ends in the series ArgumentException.
        /// </summary>
        private ISmallChartSource GetChartSourceFromParametersOrDefault(object[] parameterValues)
        {
            DataSeries dataSeriesParameter = parameterValues
                .OfType<DataSeries>()
                .FirstOrDefault();

            if (dataSeriesParameter == null)
            {
                return _defaultChartSource;
            }
            
            return _algoContext.MarketDataProvider.FindChartSourceBySeries(dataSeriesParameter) ?? _defaultChartSource;
        }

        /// <summary>
        /// Returns true when parameterValues holds no DataSeries, because All on an empty sequence
        /// is true. Otherwise each DataSeries is looked up again and compared by reference with the
        /// chosen chart source. Two series from the same chart pass; a series from another chart,
        /// or one the lookup returns null for, fails.
        /// </summary>
        private bool ValidateChartSource(ISmallChartSource validChartSource, object[] parameterValues)
        {
            return parameterValues
                .OfType<DataSeries>()
                .Select(dataSeries => _algoContext.MarketDataProvider.FindChartSourceBySeries(dataSeries))
                .All(chartSourceBySeries => validChartSource == chartSourceBySeries);
        }

        /// <summary>
        /// Pairs each non-shift [Parameter] property with the value at the same position in
        /// parameterValues. Example: an indicator with [Parameter] properties Source, Periods and a
        /// [Shift]-marked Shift, called with (series, 14), yields Shift=0, Source=series,
        /// Periods=14. Called with (series) alone, it returns false, because one value does not
        /// match two names.
        /// </summary>
        private bool TryGetValuesByPropertyName(
            Type clrIndicatorType,
            object[] parameterValues,
            out Dictionary<string, object> valuesByPropertyName)
        {
            // Created before any check so the out argument is always assigned. On a false result
            // it may still hold the shift entry, which the caller discards.
            valuesByPropertyName = new Dictionary<string, object>();
            
            // GetRuntimeProperties includes inherited and non-public properties. Passing false to
            // GetCustomAttribute counts only attributes declared on the property itself, not those
            // on a property it overrides.
            PropertyInfo[] parameterInfos = clrIndicatorType
                .GetRuntimeProperties()
                .Where(info => info.GetCustomAttribute<ParameterAttribute>(false) != null)
                .Select(info => info)
                .ToArray();

            // The shift property is still a [Parameter] but takes no caller value: it is fixed at
            // 0 and left out of the name list below. Only the first property carrying [Shift] gets
            // this treatment; any further one is counted as an ordinary parameter.
            PropertyInfo shiftInfo = parameterInfos.FirstOrDefault(info => info.GetCustomAttribute<ShiftAttribute>(false) != null);
            if (shiftInfo != default)
            {
                valuesByPropertyName[shiftInfo.Name] = 0;
            }

            // When there is no shift property, shiftInfo is null and excluding it removes nothing,
            // since parameterInfos holds no null entries.
            string[] parameterNames = parameterInfos.Except(new[] { shiftInfo }).Select(info => info.Name).ToArray();

            // The count must match exactly, since there are no optional parameters. Parameterless
            // calls such as TrueRange() or MedianPrice() succeed only if the indicator class has
            // no non-shift [Parameter] property.
            if (parameterValues.Length != parameterNames.Length)
            {
                return false;
            }

            for (int index = 0; index < parameterNames.Length; index++)
            {
                // Add is used rather than the indexer, so a name already present throws
                // ArgumentException instead of overwriting. Values are stored as passed; this
                // method does no conversion to the property type.
                valuesByPropertyName.Add(parameterNames[index], parameterValues[index]);
            }

            return true;
        }

        #region MA
        
        /// <summary>
        /// Routes each MA type to its typed method, so the chosen indicator class is built and its
        /// chart is resolved from source like any direct call.
        /// </summary>
        public MovingAverage MovingAverage(DataSeries source, int periods, MovingAverageType maType)
        {
            switch (maType)
            {
                case MovingAverageType.Simple:
                    return SimpleMovingAverage(source, periods);
                case MovingAverageType.Weighted:
                    return WeightedMovingAverage(source, periods);
                case MovingAverageType.Exponential:
                    return ExponentialMovingAverage(source, periods);
                case MovingAverageType.Triangular:
                    return TriangularMovingAverage(source, periods);
                case MovingAverageType.TimeSeries:
                    return TimeSeriesMovingAverage(source, periods);
                case MovingAverageType.VIDYA:
                    // VIDYA is created with a fixed r2Scale of 0.65; a caller needing another
                    // scale has to call Vidya directly.
                    return Vidya(source, periods, 0.65);
                case MovingAverageType.WilderSmoothing:
                    return WellesWilderSmoothing(source, periods);
                case MovingAverageType.Hull:
                    return HullMovingAverage(source, periods);
                // Any value outside the eight listed cases, such as an integer cast to
                // MovingAverageType, throws ArgumentException.
                default:
                    throw new ArgumentException("Unknown MA Type");
            }
        }

        #endregion MA

        #region Old indicators

        /// <summary>
        /// Methods without a series argument run on the default chart source, because GetIndicator
        /// finds no DataSeries among the values. Each value list must line up by position with the
        /// indicator's parameter properties, with maType passed through as the enum value.
        /// </summary>
        public ChaikinVolatility ChaikinVolatility(int periods, int rateOfChange, MovingAverageType maType)
        {
            return GetIndicator<ChaikinVolatilityIndicator>(periods, rateOfChange, maType);
        }

        /// <summary>
        /// A MarketSeries first argument binds to the obsolete MarketSeries overload. It takes the
        /// chart source from the series and leaves the series out of the values, so this call
        /// supplies the same three values as the overload above.
        /// </summary>
        public ChaikinVolatility ChaikinVolatility(MarketSeries marketSeries, int periods, int rateOfChange, MovingAverageType maType)
        {
            return GetIndicator<ChaikinVolatilityIndicator>(marketSeries, periods, rateOfChange, maType);
        }

        /// <summary>
        /// The source DataSeries is both the first parameter value and the series that selects the
        /// chart source.
        /// </summary>
        public DetrendedPriceOscillator DetrendedPriceOscillator(DataSeries source, int periods, MovingAverageType maType)
        {
            return GetIndicator<DetrendedPriceOscillatorIndicator>(source, periods, maType);
        }

        public LinearRegressionIntercept LinearRegressionIntercept(DataSeries source, int periods)
        {
            return GetIndicator<LinearRegressionInterceptIndicator>(source, periods);
        }

        public LinearRegressionSlope LinearRegressionSlope(DataSeries source, int periods)
        {
            return GetIndicator<LinearRegressionSlopeIndicator>(source, periods);
        }

        public MacdHistogram MacdHistogram(int longCycle, int shortCycle, int signalPeriods)
        {
            // The default chart source is cast to Bars to reach ClosePrices, which throws
            // InvalidCastException if the default source is not a Bars. The close series is then
            // passed like an explicit source, so its chart is looked up rather than assumed.
            return GetIndicator<MacdHistogramIndicator>(((Bars)_defaultChartSource).ClosePrices, longCycle, shortCycle, signalPeriods);
        }

        public MacdHistogram MacdHistogram(DataSeries source, int longCycle, int shortCycle, int signalPeriods)
        {
            return GetIndicator<MacdHistogramIndicator>(source, longCycle, shortCycle, signalPeriods);
        }

        public MacdCrossOver MacdCrossOver(int longCycle, int shortCycle, int signalPeriods)
        {
            // Same pattern as MacdHistogram above: the default chart's close prices stand in for
            // the source argument, so both overloads pass four values.
            return GetIndicator<MacdCrossOverIndicator>(((Bars)_defaultChartSource).ClosePrices, longCycle, shortCycle, signalPeriods);
        }

        public MacdCrossOver MacdCrossOver(DataSeries source, int longCycle, int shortCycle, int signalPeriods)
        {
            return GetIndicator<MacdCrossOverIndicator>(source, longCycle, shortCycle, signalPeriods);
        }

        public PriceOscillator PriceOscillator(DataSeries source, int longCycle, int shortCycle, MovingAverageType maType)
        {
            return GetIndicator<PriceOscillatorIndicator>(source, longCycle, shortCycle, maType);
        }

        public PriceROC PriceROC(DataSeries source, int periods)
        {
            return GetIndicator<PriceROCIndicator>(source, periods);
        }

        public RainbowOscillator RainbowOscillator(DataSeries source, int levels, MovingAverageType maType)
        {
            return GetIndicator<RainbowOscillatorIndicator>(source, levels, maType);
        }

        public VerticalHorizontalFilter VerticalHorizontalFilter(DataSeries source, int periods)
        {
            return GetIndicator<VerticalHorizontalFilterIndicator>(source, periods);
        }

        public WilliamsPctR WilliamsPctR(int periods)
        {
            return GetIndicator<WilliamsPctRIndicator>(periods);
        }

        public WilliamsPctR WilliamsPctR(MarketSeries marketSeries, int periods)
        {
            return GetIndicator<WilliamsPctRIndicator>(marketSeries, periods);
        }
        
        public Trix Trix(DataSeries source, int periods)
        {
            return GetIndicator<TrixIndicator>(source, periods);
        }

        public WeightedClose WeightedClose()
        {
            return GetIndicator<WeightedCloseIndicator>();
        }

        public WeightedClose WeightedClose(MarketSeries marketSeries)
        {
            return GetIndicator<WeightedCloseIndicator>(marketSeries);
        }

        public ChaikinMoneyFlow ChaikinMoneyFlow(int periods)
        {
            return GetIndicator<ChaikinMoneyFlowIndicator>(periods);
        }

        public ChaikinMoneyFlow ChaikinMoneyFlow(MarketSeries marketSeries, int periods)
        {
            return GetIndicator<ChaikinMoneyFlowIndicator>(marketSeries, periods);
        }

        public EaseOfMovement EaseOfMovement(int periods, MovingAverageType maType)
        {
            return GetIndicator<EaseOfMovementIndicator>(periods, maType);
        }

        public EaseOfMovement EaseOfMovement(MarketSeries marketSeries, int periods, MovingAverageType maType)
        {
            return GetIndicator<EaseOfMovementIndicator>(marketSeries, periods, maType);
        }

        public MoneyFlowIndex MoneyFlowIndex(int periods)
        {
            return GetIndicator<MoneyFlowIndexIndicator>(periods);
        }

        public MoneyFlowIndex MoneyFlowIndex(MarketSeries marketSeries, int periods)
        {
            return GetIndicator<MoneyFlowIndexIndicator>(marketSeries, periods);
        }

        public NegativeVolumeIndex NegativeVolumeIndex(DataSeries source)
        {
            return GetIndicator<NegativeVolumeIndexIndicator>(source);
        }

        public OnBalanceVolume OnBalanceVolume(DataSeries source)
        {
            return GetIndicator<OnBalanceVolumeIndicator>(source);
        }

        public PositiveVolumeIndex PositiveVolumeIndex(DataSeries source)
        {
            return GetIndicator<PositiveVolumeIndexIndicator>(source);
        }

        public PriceVolumeTrend PriceVolumeTrend(DataSeries source)
        {
            return GetIndicator<PriceVolumeTrendIndicator>(source);
        }

        public TradeVolumeIndex TradeVolumeIndex(DataSeries source)
        {
            return GetIndicator<TradeVolumeIndexIndicator>(source);
        }

        public VolumeOscillator VolumeOscillator(int shortTerm, int longTerm)
        {
            return GetIndicator<VolumeOscillatorIndicator>(shortTerm, longTerm);
        }

        public VolumeOscillator VolumeOscillator(MarketSeries marketSeries, int shortTerm, int longTerm)
        {
            return GetIndicator<VolumeOscillatorIndicator>(marketSeries, shortTerm, longTerm);
        }

        public VolumeROC VolumeROC(int periods)
        {
            return GetIndicator<VolumeROCIndicator>(periods);
        }

        public VolumeROC VolumeROC(MarketSeries marketSeries, int periods)
        {
            return GetIndicator<VolumeROCIndicator>(marketSeries, periods);
        }

        public ExponentialMovingAverage ExponentialMovingAverage(DataSeries source, int periods)
        {
            return GetIndicator<ExponentialMovingAverageIndicator>(source, periods);
        }

        /// <summary>
        /// r2Scale is passed through as given; only MovingAverage fixes it to a set value.
        /// </summary>
        public Vidya Vidya(DataSeries source, int periods, double r2Scale)
        {
            return GetIndicator<VidyaIndicator>(source, periods, r2Scale);
        }

        public WeightedMovingAverage WeightedMovingAverage(DataSeries source, int periods)
        {
            return GetIndicator<WeightedMovingAverageIndicator>(source, periods);
        }

        public SimpleMovingAverage SimpleMovingAverage(DataSeries source, int periods)
        {
            return GetIndicator<SimpleMovingAverageIndicator>(source, periods);
        }

        public TriangularMovingAverage TriangularMovingAverage(DataSeries source, int periods)
        {
            return GetIndicator<TriangularMovingAverageIndicator>(source, periods);
        }

        public HighMinusLow HighMinusLow()
        {
            return GetIndicator<HighMinusLowIndicator>();
        }

        public HighMinusLow HighMinusLow(MarketSeries marketSeries)
        {
            return GetIndicator<HighMinusLowIndicator>(marketSeries);
        }

        public TrueRange TrueRange()
        {
            return GetIndicator<TrueRangeIndicator>();
        }

        public TrueRange TrueRange(MarketSeries marketSeries)
        {
            return GetIndicator<TrueRangeIndicator>(marketSeries);
        }

        public WellesWilderSmoothing WellesWilderSmoothing(DataSeries source, int periods)
        {
            return GetIndicator<WellesWilderSmoothingIndicator>(source, periods);
        }

        public HullMovingAverage HullMovingAverage(DataSeries source, int periods)
        {
            return GetIndicator<HullMovingAverageIndicator>(source, periods);
        }

        public SwingIndex SwingIndex(int limitMoveValue)
        {
            return GetIndicator<SwingIndexIndicator>(limitMoveValue);
        }

        public SwingIndex SwingIndex(MarketSeries marketSeries, int limitMoveValue)
        {
            return GetIndicator<SwingIndexIndicator>(marketSeries, limitMoveValue);
        }

        public AccumulativeSwingIndex AccumulativeSwingIndex(int limitMoveValue)
        {
            return GetIndicator<AccumulativeSwingIndexIndicator>(limitMoveValue);
        }

        public AccumulativeSwingIndex AccumulativeSwingIndex(MarketSeries marketSeries, int limitMoveValue)
        {
            return GetIndicator<AccumulativeSwingIndexIndicator>(marketSeries, limitMoveValue);
        }

        public Aroon Aroon(int periods)
        {
            return GetIndicator<AroonIndicator>(periods);
        }

        public Aroon Aroon(MarketSeries marketSeries, int periods)
        {
            return GetIndicator<AroonIndicator>(marketSeries, periods);
        }


        public StandardDeviation StandardDeviation(DataSeries source, int periods, MovingAverageType maType)
        {
            return GetIndicator<StandardDeviationIndicator>(source, periods, maType);
        }

        public BollingerBands BollingerBands(DataSeries source, int periods, double standardDeviations, MovingAverageType maType)
        {
            return GetIndicator<BollingerBandsIndicator>(source, periods, standardDeviations, maType);
        }

        public RelativeStrengthIndex RelativeStrengthIndex(DataSeries source, int periods)
        {
            return GetIndicator<RelativeStrengthIndexIndicator>(source, periods);
        }

        public TimeSeriesMovingAverage TimeSeriesMovingAverage(DataSeries source, int periods)
        {
            return GetIndicator<TimeSeriesMovingAverageIndicator>(source, periods);
        }    

        public LinearRegressionForecast LinearRegressionForecast(DataSeries source, int periods)
        {
            return GetIndicator<LinearRegressionForecastIndicator>(source, periods);
        }

        public LinearRegressionRSquared LinearRegressionRSquared(DataSeries source, int periods)
        {
            return GetIndicator<LinearRegressionRSquaredIndicator>(source, periods);
        }

        public FractalChaosBands FractalChaosBands(int periods)
        {
            return FractalChaosBands();
        }

        public FractalChaosBands FractalChaosBands(MarketSeries marketSeries, int periods)
        {
            return FractalChaosBands(marketSeries);
        }

        public FractalChaosBands FractalChaosBands()
        {
            return GetIndicator<FractalChaosBandsIndicator>();
        }

        public FractalChaosBands FractalChaosBands(MarketSeries marketSeries)
        {
            return GetIndicator<FractalChaosBandsIndicator>(marketSeries);
        }

        public UltimateOscillator UltimateOscillator(int cycle1, int cycle2, int cycle3)
        {
            return GetIndicator<UltimateOscillatorIndicator>(cycle1, cycle2, cycle3);
        }

        public UltimateOscillator UltimateOscillator(MarketSeries marketSeries, int cycle1, int cycle2, int cycle3)
        {
            return GetIndicator<UltimateOscillatorIndicator>(marketSeries, cycle1, cycle2, cycle3);
        }

        public DirectionalMovementSystem DirectionalMovementSystem(int periods)
        {
            return GetIndicator<DirectionalMovementSystemIndicator>(periods);
        }

        public DirectionalMovementSystem DirectionalMovementSystem(MarketSeries marketSeries, int periods)
        {
            return GetIndicator<DirectionalMovementSystemIndicator>(marketSeries, periods);
        }

        /// <summary>
        /// The count check does not look at types, so these two values go into the dictionary as
        /// boxed doubles exactly as given.
        /// </summary>
        public ParabolicSAR ParabolicSAR(double minAf, double maxAf)
        {
            return GetIndicator<ParabolicSARIndicator>(minAf, maxAf);
        }

        public ParabolicSAR ParabolicSAR(MarketSeries marketSeries, double minAf, double maxAf)
        {
            return GetIndicator<ParabolicSARIndicator>(marketSeries, minAf, maxAf);
        }

        public StochasticOscillator StochasticOscillator(int kPeriods, int kSlowing, int dPeriods, MovingAverageType maType)
        {
            return GetIndicator<StochasticOscillatorIndicator>(kPeriods, kSlowing, dPeriods, maType);
        }

        public StochasticOscillator StochasticOscillator(MarketSeries marketSeries, int kPeriods, int kSlowing, int dPeriods, MovingAverageType maType)
        {
            return GetIndicator<StochasticOscillatorIndicator>(marketSeries, kPeriods, kSlowing, dPeriods, maType);
        }

        public MomentumOscillator MomentumOscillator(DataSeries source, int periods)
        {
            return GetIndicator<MomentumOscillatorIndicator>(source, periods);
        }

        public MedianPrice MedianPrice()
        {
            return GetIndicator<MedianPriceIndicator>();
        }

        public MedianPrice MedianPrice(MarketSeries marketSeries)
        {
            return GetIndicator<MedianPriceIndicator>(marketSeries);
        }

        public WilliamsAccumulationDistribution WilliamsAccumulationDistribution()
        {
            return GetIndicator<WilliamsAccumulationDistributionIndicator>();
        }

        public WilliamsAccumulationDistribution WilliamsAccumulationDistribution(MarketSeries marketSeries)
        {
            return GetIndicator<WilliamsAccumulationDistributionIndicator>(marketSeries);
        }

        public TypicalPrice TypicalPrice()
        {
            return GetIndicator<TypicalPriceIndicator>();
        }

        public TypicalPrice TypicalPrice(MarketSeries marketSeries)
        {
            return GetIndicator<TypicalPriceIndicator>(marketSeries);
        }

        public CommodityChannelIndex CommodityChannelIndex(int periods)
        {
            return GetIndicator<CommodityChannelIndexIndicator>(periods);
        }

        public CommodityChannelIndex CommodityChannelIndex(MarketSeries marketSeries, int periods)
        {
            return GetIndicator<CommodityChannelIndexIndicator>(marketSeries, periods);
        }

        public HistoricalVolatility HistoricalVolatility(DataSeries source, int periods, int barHistory)
        {
            return GetIndicator<HistoricalVolatilityIndicator>(source, periods, barHistory);
        }

        public dorlaTor.API.Indicators.MassIndex MassIndex(int periods)
        {
            return GetIndicator<MassIndexIndicator>(periods);
        }

        public dorlaTor.API.Indicators.MassIndex MassIndex(MarketSeries marketSeries, int periods)
        {
            return GetIndicator<MassIndexIndicator>(marketSeries, periods);
        }

        public AverageTrueRange AverageTrueRange(int periods, MovingAverageType maType)
        {
            return GetIndicator<AverageTrueRangeIndicator>(periods, maType);
        }

        public AverageTrueRange AverageTrueRange(MarketSeries marketSeries, int periods, MovingAverageType maType)
        {
            return GetIndicator<AverageTrueRangeIndicator>(marketSeries, periods, maType);
        }

        public DonchianChannel DonchianChannel(int periods)
        {
            return GetIndicator<DonchianChannelIndicator>(periods);
        }

        public DonchianChannel DonchianChannel(MarketSeries marketSeries, int periods)
        {
            return GetIndicator<DonchianChannelIndicator>(marketSeries, periods);
        }

        public IchimokuKinkoHyo IchimokuKinkoHyo(int tenkanSenPeriods, int kijunSenPeriods, int senkouSpanBPeriods)
        {
            return GetIndicator<IchimokuKinkoHyoIndicator>(tenkanSenPeriods, kijunSenPeriods, senkouSpanBPeriods);
        }

        public IchimokuKinkoHyo IchimokuKinkoHyo(MarketSeries marketSeries, int tenkanSenPeriods, int kijunSenPeriods, int senkouSpanBPeriods)
        {
            return GetIndicator<IchimokuKinkoHyoIndicator>(marketSeries, tenkanSenPeriods, kijunSenPeriods, senkouSpanBPeriods);
        }

        /// <summary>
        /// The OneLine indicator class is what gets built. It has to be convertible to
        /// AwesomeOscillator for this return to compile, and its [Parameter] properties decide how
        /// many values a caller must give, here none.
        /// </summary>
        public AwesomeOscillator AwesomeOscillator()
        {
            return GetIndicator<OneLineAwesomeOscillatorIndicator>();
        }

        public AwesomeOscillator AwesomeOscillator(MarketSeries marketSeries)
        {
            return GetIndicator<OneLineAwesomeOscillatorIndicator>(marketSeries);
        }

        /// <summary>
        /// Same as AwesomeOscillator: built from the OneLine class with no values, on the default
        /// chart or, in the overload below, on the given series.
        /// </summary>
        public AcceleratorOscillator AcceleratorOscillator()
        {
            return GetIndicator<OneLineAcceleratorOscillatorIndicator>();
        }

        public AcceleratorOscillator AcceleratorOscillator(MarketSeries marketSeries)
        {
            return GetIndicator<OneLineAcceleratorOscillatorIndicator>(marketSeries);
        }

        /// <summary>
        /// Five values in this order, including two separate MovingAverageType arguments. Swapping
        /// maPeriod and atrPeriod, or the two enum values, would still pass the count check,
        /// because matching is positional and no types are compared on this path.
        /// </summary>
        public KeltnerChannels KeltnerChannels(int maPeriod, MovingAverageType maType, int atrPeriod, MovingAverageType atrMaType, double bandDistance)
        {
            return GetIndicator<KeltnerChannelsIndicator>(maPeriod, maType, atrPeriod, atrMaType, bandDistance);
        }

        public KeltnerChannels KeltnerChannels(MarketSeries marketSeries, int maPeriod, MovingAverageType maType, int atrPeriod, MovingAverageType atrMaType, double bandDistance)
        {
            return GetIndicator<KeltnerChannelsIndicator>(marketSeries, maPeriod, maType, atrPeriod, atrMaType, bandDistance);
        }
        

        #endregion Old indicators
        
    }
}
