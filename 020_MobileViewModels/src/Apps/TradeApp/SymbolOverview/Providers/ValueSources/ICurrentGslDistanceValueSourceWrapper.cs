/*
 * Pairs a nullable decimal value source with IDisposable so holders of the GSL distance wrapper
 * can release it.
 */
using System;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources
{
    public interface ICurrentGslDistanceValueSourceWrapper : IValueSource<decimal?>, IDisposable
    {
    }
}
