/*
 * Balance page of the balance line, exposing formatted balance, equity, gross profit and net
 * profit strings, with each profit paired with a ProfitSign, plus a settable culture value.
 */
using Common.Domain.Trading.Positions;
using System;
namespace Mobile.ViewModels.Main.BalanceLine
{
    public interface IBalancePageViewModel : IBalanceLinePageViewModel, IDisposable
    {
        string Balance { get; }

        string Equity { get; }

        string GrossProfit { get; }

        ProfitSign GrossProfitSign { get; }

        string NetProfit { get; }

        ProfitSign NetProfitSign { get; }
        
        int CurrentCulture { get; set; }
    }
}
