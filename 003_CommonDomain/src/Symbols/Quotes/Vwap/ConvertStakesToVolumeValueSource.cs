/*
 * Main-thread value source that turns a fixed stake for one symbol into a volume. It uses the rate
 * of a deposit-asset exchanger built for the symbol's quote asset. Each exchanger change
 * invalidates the value, so the next read recalculates it with the new rate. Dispose detaches from
 * the exchanger and disposes it before the base cleanup runs.
 */
using System;
using Common.Domain.Exchangers;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Symbols.Quotes.Vwap
{
  public class ConvertStakesToVolumeValueSource : ValueSourcePerDependency<Decimal?>, IDeferExchangerChangedListener, IConvertStakesToVolumeValueSource
  {
    private readonly Decimal _stake;
    private readonly ISymbol _symbolModel;
    private readonly IStakeToVolumeConversionService _stakeToVolumeConversionService;
    private readonly IDeferExchanger _assetExchanger;

    public ConvertStakesToVolumeValueSource(Decimal stake, ISymbol symbolModel, IDepositDeferExchangerFactory depositDeferExchangerFactory, IStakeToVolumeConversionService stakeToVolumeConversionService)
    : base(ThreadKind.Main)
    {
      _stake = stake;
      _symbolModel = symbolModel;
      _stakeToVolumeConversionService = stakeToVolumeConversionService;
      _assetExchanger = depositDeferExchangerFactory.CreateExchangerToDepositAssetFrom(symbolModel.QuoteAsset);
      _assetExchanger.ChangedEvent.AddListener(this, true);
    }

    protected override Decimal? CalculateValue()
    {
      // The result is recomputed from the exchanger's current rate each time it is calculated, and
      // it may be null.
      return _stakeToVolumeConversionService.Convert(_symbolModel, _stake, _assetExchanger.ExchangeRate);
    }

    public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
    {
      Invalidate();
    }

    public override void Dispose()
    {
      _assetExchanger.ChangedEvent.RemoveListener(this);
      // The exchanger was created in the constructor, so this source owns it and disposes it.
      _assetExchanger.Dispose();
      base.Dispose();
    }
  }
}
