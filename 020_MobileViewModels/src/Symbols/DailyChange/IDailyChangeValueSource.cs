/*
 * A nullable PriceDeviation source like the context variant, but also IDisposable for its owner.
 */
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using System;

namespace Mobile.ViewModels.Symbols.DailyChange
{
    public interface IDailyChangeValueSource : IValueSource<PriceDeviation?>, IDisposable
    {
    }
}
