/*
 * Disposable wrapper holding an indicator and its chart source, both marked NotNull, with
 * Initialize and Calculate as its steps.
 */
using System;
using dorlaTor.API;
using JetBrains.Annotations;
using Mobile.CrossDomain.MarketApi;

namespace Mobile.CrossDomain.Indicator
{
    public interface ISmallIndicatorWrapper : IDisposable
    {
        [NotNull]
        ISmallChartSource ChartSource { get; }
        [NotNull]
        dorlaTor.API.Indicator Indicator { get; }
        void Initialize();
        void Calculate();

    }
}
