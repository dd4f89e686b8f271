/*
 * Per-dependency value source of a nullable quote whose inner source can be recreated. Separate
 * events mark the moments before and after each recreation.
 */
using System;
using Common.Domain.Symbols.Quotes;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers
{
    public interface IVwapQuoteValueSourceContextAwareWrapper : IValueSourcePerDependency<Quote?>
    {
        event Action BeforeRecreateInnerValueSource;
        event Action AfterRecreateInnerValueSource;
    }
}
