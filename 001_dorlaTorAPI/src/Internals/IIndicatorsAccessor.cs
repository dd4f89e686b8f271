/*
 * Declares one factory method for each built-in indicator, each returning the matching read-only
 * interface from dorlaTor.API.Indicators, plus generic GetIndicator overloads for any Indicator
 * type with loosely typed settings. Most methods come in pairs, one taking only settings and one
 * also taking a MarketSeries, which is always the first parameter. Methods given a DataSeries
 * source mostly have no such twin; MacdHistogram and MacdCrossOver alone offer both a sourced and
 * a sourceless form. System is imported only for the Obsolete attribute.
 */
using System;
using dorlaTor.API.Indicators;

namespace dorlaTor.API.Internals
{
    /// <summary>
    /// Creates the built-in indicators for an algo. Overloads without a series use the algo's own
    /// chart; those taking a MarketSeries use that series' chart.
    /// </summary>
    public interface IIndicatorsAccessor
    {
        /// <summary>
        /// parameterValues is a params array, so callers list the indicator's settings inline, or
        /// none at all; their count and types are not checked at compile time. The constraint
        /// limits TIndicator to types derived from dorlaTor.API.Indicator.
        /// </summary>
        TIndicator GetIndicator<TIndicator>(params object[] parameterValues) where TIndicator : dorlaTor.API.Indicator;

        /// <summary>
        /// Because Bars is a typed first parameter, a call whose first argument is a Bars binds to
        /// this overload rather than having the Bars swallowed into the object array of the one
        /// above.
        /// </summary>
        TIndicator GetIndicator<TIndicator>(Bars bars, params object[] parameterValues) where TIndicator : dorlaTor.API.Indicator;

        /// <summary>
        /// Obsolete without an error flag only raises a warning at call sites, so this overload
        /// stays callable and every implementation must still provide it.
        /// </summary>
        [Obsolete]
        TIndicator GetIndicator<TIndicator>(MarketSeries marketSeries, params object[] parameterValues) where TIndicator : dorlaTor.API.Indicator;

        /// <summary>
        /// Takes the kind as a MovingAverageType and returns only the base MovingAverage interface;
        /// the dedicated methods further down return the typed sub-interfaces instead.
        /// </summary>
        MovingAverage MovingAverage(DataSeries source, int periods, MovingAverageType maType);

        ChaikinVolatility ChaikinVolatility(int periods, int rateOfChange, MovingAverageType maType);

        ChaikinVolatility ChaikinVolatility(MarketSeries marketSeries, int periods, int rateOfChange, MovingAverageType maType);

        DetrendedPriceOscillator DetrendedPriceOscillator(DataSeries source, int periods, MovingAverageType maType);

        LinearRegressionIntercept LinearRegressionIntercept(DataSeries source, int periods);

        LinearRegressionSlope LinearRegressionSlope(DataSeries source, int periods);

        /// <summary>
        /// Order matters: longCycle comes before shortCycle here, in MacdCrossOver and in
        /// PriceOscillator, and since all are ints, swapped arguments still compile.
        /// </summary>
        MacdHistogram MacdHistogram(int longCycle, int shortCycle, int signalPeriods);

        MacdHistogram MacdHistogram(DataSeries source, int longCycle, int shortCycle, int signalPeriods);

        MacdCrossOver MacdCrossOver(int longCycle, int shortCycle, int signalPeriods);

        MacdCrossOver MacdCrossOver(DataSeries source, int longCycle, int shortCycle, int signalPeriods);

        PriceOscillator PriceOscillator(DataSeries source, int longCycle, int shortCycle, MovingAverageType maType);

        PriceROC PriceROC(DataSeries source, int periods);

        RainbowOscillator RainbowOscillator(DataSeries source, int levels, MovingAverageType maType);

        VerticalHorizontalFilter VerticalHorizontalFilter(DataSeries source, int periods);

        WilliamsPctR WilliamsPctR(int periods);

        WilliamsPctR WilliamsPctR(MarketSeries marketSeries, int periods);

        Trix Trix(DataSeries source, int periods);

        WeightedClose WeightedClose();

        WeightedClose WeightedClose(MarketSeries marketSeries);

        ChaikinMoneyFlow ChaikinMoneyFlow(int periods);

        ChaikinMoneyFlow ChaikinMoneyFlow(MarketSeries marketSeries, int periods);

        EaseOfMovement EaseOfMovement(int periods, MovingAverageType maType);

        EaseOfMovement EaseOfMovement(MarketSeries marketSeries, int periods, MovingAverageType maType);

        MoneyFlowIndex MoneyFlowIndex(int periods);

        MoneyFlowIndex MoneyFlowIndex(MarketSeries marketSeries, int periods);

        NegativeVolumeIndex NegativeVolumeIndex(DataSeries source);

        OnBalanceVolume OnBalanceVolume(DataSeries source);

        PositiveVolumeIndex PositiveVolumeIndex(DataSeries source);

        PriceVolumeTrend PriceVolumeTrend(DataSeries source);

        TradeVolumeIndex TradeVolumeIndex(DataSeries source);

        /// <summary>
        /// The opposite order to the MACD methods: shortTerm comes before longTerm.
        /// </summary>
        VolumeOscillator VolumeOscillator(int shortTerm, int longTerm);

        VolumeOscillator VolumeOscillator(MarketSeries marketSeries, int shortTerm, int longTerm);

        VolumeROC VolumeROC(int periods);

        VolumeROC VolumeROC(MarketSeries marketSeries, int periods);

        /// <summary>
        /// Each typed moving average here returns a sub-interface of MovingAverage, one for each
        /// MovingAverageType member, so its result can still go wherever a MovingAverage is
        /// expected.
        /// </summary>
        ExponentialMovingAverage ExponentialMovingAverage(DataSeries source, int periods);

        /// <summary>
        /// Vidya alone among the moving averages takes an extra double, r2Scale, after periods.
        /// </summary>
        Vidya Vidya(DataSeries source, int periods, double r2Scale);

        WeightedMovingAverage WeightedMovingAverage(DataSeries source, int periods);

        SimpleMovingAverage SimpleMovingAverage(DataSeries source, int periods);

        TriangularMovingAverage TriangularMovingAverage(DataSeries source, int periods);

        HighMinusLow HighMinusLow();

        HighMinusLow HighMinusLow(MarketSeries marketSeries);

        TrueRange TrueRange();

        TrueRange TrueRange(MarketSeries marketSeries);

        WellesWilderSmoothing WellesWilderSmoothing(DataSeries source, int periods);

        HullMovingAverage HullMovingAverage(DataSeries source, int periods);

        SwingIndex SwingIndex(int limitMoveValue);

        SwingIndex SwingIndex(MarketSeries marketSeries, int limitMoveValue);

        AccumulativeSwingIndex AccumulativeSwingIndex(int limitMoveValue);

        AccumulativeSwingIndex AccumulativeSwingIndex(MarketSeries marketSeries, int limitMoveValue);

        Aroon Aroon(int periods);

        Aroon Aroon(MarketSeries marketSeries, int periods);

        StandardDeviation StandardDeviation(DataSeries source, int periods, MovingAverageType maType);

        /// <summary>
        /// standardDeviations is a double placed between periods and maType; StandardDeviation
        /// above takes the same source, periods and maType without it.
        /// </summary>
        BollingerBands BollingerBands(DataSeries source, int periods, double standardDeviations, MovingAverageType maType);

        RelativeStrengthIndex RelativeStrengthIndex(DataSeries source, int periods);

        TimeSeriesMovingAverage TimeSeriesMovingAverage(DataSeries source, int periods);

        LinearRegressionForecast LinearRegressionForecast(DataSeries source, int periods);

        LinearRegressionRSquared LinearRegressionRSquared(DataSeries source, int periods);

        /// <summary>
        /// Four overloads: with or without periods, each with or without a MarketSeries. The forms
        /// without periods pass no period, so whatever period they use is decided by the
        /// implementation.
        /// </summary>
        FractalChaosBands FractalChaosBands(int periods);

        FractalChaosBands FractalChaosBands(MarketSeries marketSeries, int periods);

        FractalChaosBands FractalChaosBands();

        FractalChaosBands FractalChaosBands(MarketSeries marketSeries);

        UltimateOscillator UltimateOscillator(int cycle1, int cycle2, int cycle3);

        UltimateOscillator UltimateOscillator(MarketSeries marketSeries, int cycle1, int cycle2, int cycle3);

        DirectionalMovementSystem DirectionalMovementSystem(int periods);

        DirectionalMovementSystem DirectionalMovementSystem(MarketSeries marketSeries, int periods);

        ParabolicSAR ParabolicSAR(double minAf, double maxAf);

        ParabolicSAR ParabolicSAR(MarketSeries marketSeries, double minAf, double maxAf);

        /// <summary>
        /// Settings come in a fixed order, kPeriods, kSlowing, dPeriods, then maType, and three of
        /// them are plain ints, so the order must be kept by hand.
        /// </summary>
        StochasticOscillator StochasticOscillator(int kPeriods, int kSlowing, int dPeriods, MovingAverageType maType);

        StochasticOscillator StochasticOscillator(MarketSeries marketSeries, int kPeriods, int kSlowing, int dPeriods, MovingAverageType maType);

        MomentumOscillator MomentumOscillator(DataSeries source, int periods);

        MedianPrice MedianPrice();

        MedianPrice MedianPrice(MarketSeries marketSeries);

        WilliamsAccumulationDistribution WilliamsAccumulationDistribution();

        WilliamsAccumulationDistribution WilliamsAccumulationDistribution(MarketSeries marketSeries);

        TypicalPrice TypicalPrice();

        TypicalPrice TypicalPrice(MarketSeries marketSeries);

        CommodityChannelIndex CommodityChannelIndex(int periods);

        CommodityChannelIndex CommodityChannelIndex(MarketSeries marketSeries, int periods);

        /// <summary>
        /// barHistory is a second int after periods; both are plain ints, so the compiler cannot
        /// tell them apart.
        /// </summary>
        HistoricalVolatility HistoricalVolatility(DataSeries source, int periods, int barHistory);

        MassIndex MassIndex(int periods);

        MassIndex MassIndex(MarketSeries marketSeries, int periods);

        AverageTrueRange AverageTrueRange(int periods, MovingAverageType maType);

        AverageTrueRange AverageTrueRange(MarketSeries marketSeries, int periods, MovingAverageType maType);

        DonchianChannel DonchianChannel(int periods);

        DonchianChannel DonchianChannel(MarketSeries marketSeries, int periods);

        /// <summary>
        /// Three int periods, in the order TenkanSen, KijunSen, SenkouSpanB; ChikouSpan and
        /// SenkouSpanA, also exposed by IchimokuKinkoHyo, get no period argument of their own.
        /// </summary>
        IchimokuKinkoHyo IchimokuKinkoHyo(int tenkanSenPeriods, int kijunSenPeriods, int senkouSpanBPeriods);

        IchimokuKinkoHyo IchimokuKinkoHyo(MarketSeries marketSeries, int tenkanSenPeriods, int kijunSenPeriods, int senkouSpanBPeriods);

        /// <summary>
        /// Takes no settings at all; AcceleratorOscillator below is shaped the same way.
        /// </summary>
        AwesomeOscillator AwesomeOscillator();

        AwesomeOscillator AwesomeOscillator(MarketSeries marketSeries);

        AcceleratorOscillator AcceleratorOscillator();

        AcceleratorOscillator AcceleratorOscillator(MarketSeries marketSeries);

        /// <summary>
        /// The only method with two MovingAverageType arguments and with a maType that is not last:
        /// maPeriod pairs with maType, atrPeriod with atrMaType, and bandDistance is a trailing
        /// double.
        /// </summary>
        KeltnerChannels KeltnerChannels(int maPeriod, MovingAverageType maType, int atrPeriod, MovingAverageType atrMaType, double bandDistance);

        KeltnerChannels KeltnerChannels(MarketSeries marketSeries, int maPeriod, MovingAverageType maType, int atrPeriod, MovingAverageType atrMaType, double bandDistance);
    }
}
