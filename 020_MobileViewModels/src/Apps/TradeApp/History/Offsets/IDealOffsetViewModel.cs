/*
 * Disposable offset entry with a long Id and a command to open it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IDealOffsetViewModel : IDisposable
    {
        long Id { get; }
        IMobileCommand OpenCommand { get; }
    }
}
