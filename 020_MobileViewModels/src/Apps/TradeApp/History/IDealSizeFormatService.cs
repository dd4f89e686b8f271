/*
 * Formats a deal size as text, taking the symbol alongside the size.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Sizes;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IDealSizeFormatService
    {
        string FormatSize(Size size, ISymbol symbol);
    }
}
