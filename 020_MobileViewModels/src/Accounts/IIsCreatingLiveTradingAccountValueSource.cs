using System;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// True while a live trading account is being created.
    /// </summary>
    public interface IIsCreatingLiveTradingAccountValueSource : IValueSource<bool>, IDisposable
    {
    }
}
