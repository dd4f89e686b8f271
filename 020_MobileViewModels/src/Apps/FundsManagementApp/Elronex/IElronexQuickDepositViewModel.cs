using System;
using System.Diagnostics.CodeAnalysis;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Elronex
{
    /// <summary>
    /// Full-screen quick deposit with a single action command.
    /// </summary>
    public interface IElronexQuickDepositViewModel : IFullScreenViewModel, IAnalyticIdProvider, IDisposable
    {
        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
        IMobileCommand Command { get; }
    }
}
