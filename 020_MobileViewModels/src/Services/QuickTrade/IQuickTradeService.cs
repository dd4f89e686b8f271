/*
 * Tracks quick trade mode: whether it is enabled, which can be set, whether it is allowed and
 * whether protection is allowed, with one change event for each flag.
 */
using System;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.QuickTrade
{
    public interface IQuickTradeService
    {
        [UsedImplicitly]
        event Action IsQuickTradeModeEnabledChanged;

        [UsedImplicitly]
        event Action IsQuickTradeModeAllowedChanged;

        [UsedImplicitly]
        event Action IsQuickTradeProtectionAllowedChanged;

        bool IsQuickTradeEnabled { get; set; }

        bool IsQuickTradeModeAllowed { get; }

        bool IsQuickTradeProtectionAllowed { get; }
    }
}
