/*
 * Exposes read-only display strings for the current CId details screen; implementations are
 * disposable, so their owners must release them.
 */
using System;

namespace Mobile.ViewModels.Accounts.Current
{
    public interface ICurrentCIdDetailsViewModel : IDisposable
    {
        string NavigationHeaderText { get; }
        string CTraderId { get; }
        string ManageCTraderId { get; }
        string UserName { get; }
    }
}
