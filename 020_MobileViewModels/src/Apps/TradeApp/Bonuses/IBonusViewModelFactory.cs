/*
 * Maps one bonus transaction to a bonus view model through Create.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Bonuses;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IBonusViewModelFactory
    {
        IBonusViewModel Create(IBonusTransaction parameter);
    }
}
