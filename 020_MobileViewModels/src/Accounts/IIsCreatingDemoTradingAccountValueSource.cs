using System;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// True while a demo trading account is being created.
    /// </summary>
    public interface IIsCreatingDemoTradingAccountValueSource : IValueSource<bool>, IDisposable
    {
    }
}
