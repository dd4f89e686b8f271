/*
 * A disposable amount converter, with a CanExchange flag and a parameterless Changed event.
 */
using System;

namespace Common.Domain.Assets.DepositAsset
{
    public interface IFluidOnBoardingDepositToUsdExchangerDecorator : IDisposable
    {
        decimal Exchange(decimal amount);
        bool CanExchange { get; }

        event Action Changed;
    }
}
