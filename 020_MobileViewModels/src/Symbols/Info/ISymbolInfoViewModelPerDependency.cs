/*
 * Extends the per lifetime scope interface and adds IDisposable, nothing else.
 */
using System;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolInfoViewModelPerDependency : ISymbolInfoViewModelPerLifetimeScope, IDisposable
    {
    }
}
