/*
 * An IBalancePageViewModel under its own name, adding no members.
 */
using System;

namespace Mobile.ViewModels.Main.BalanceLine
{
    public interface IBalanceInUsdPageViewModel : IBalancePageViewModel
    {
    }
}
