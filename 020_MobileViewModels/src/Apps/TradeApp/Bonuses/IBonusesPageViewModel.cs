/*
 * Bonus summary page contract built on the balance-line page. It has four preformatted strings and
 * a settable CurrentCulture integer, with change notification and disposal.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Mobile.ViewModels.Main.BalanceLine;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IBonusesPageViewModel : IBalanceLinePageViewModel, INotifyPropertyChanged, IDisposable
    {
        string TotalBonus { get; }
        string ActiveBonus { get; }
        string Ratio { get; }
        string Converted { get; }
        int CurrentCulture { get; set; }
    }
}
