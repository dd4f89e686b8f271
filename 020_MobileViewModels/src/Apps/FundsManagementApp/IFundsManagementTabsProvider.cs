/*
 * Disposable provider of an array of tab view models for funds management.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IFundsManagementTabsProvider : IDisposable
    {
        ITabViewModel[] Tabs { get; }
    }
}
