using System;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Quotes.Vwap
{
  [Export(InstanceKind.Single, typeof(IStakeToVolumeConversionService))]
  public class StakeToVolumeConversionService : IStakeToVolumeConversionService
  {
    /// <summary>
    /// Returns null when the exchange rate is null, because decimal? division lifts null.
    /// </summary>
    public decimal? Convert(ISymbol symbolModel, decimal stake, decimal? quoteToDepositExchangeRate)
    {
      // Stake divided by pip size, for example stake 10 with pip size 0.0001 gives 100000.
      var baseToQuoteExchangeRate = stake / symbolModel.DigitsInfo.PipSize;
      return baseToQuoteExchangeRate / quoteToDepositExchangeRate;
    }
  }
}
