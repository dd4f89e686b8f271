/*
 * Chooses a value source for a size's volume. Lot or unit sizes already carry their volume, so it
 * is wrapped as a constant. Any other kind is treated as a stake and converted through a source
 * that follows the exchange rate of the symbol's quote asset.
 */
using System;
using Common.Domain.Sizes;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Quotes.Vwap
{
  [Export(InstanceKind.Single, typeof(IConvertSizeToVolumeValueSourceFactory))]
  public class ConvertSizeToVolumeValueSourceFactory : IConvertSizeToVolumeValueSourceFactory
  {
    private readonly Core.Container.IFactory<Decimal, ISymbol, IConvertStakesToVolumeValueSource> _convertStakesToVolumeValueSourceFactory;

    public ConvertSizeToVolumeValueSourceFactory(Core.Container.IFactory<Decimal, ISymbol, IConvertStakesToVolumeValueSource> convertStakesToVolumeValueSourceFactory)
    {
      _convertStakesToVolumeValueSourceFactory = convertStakesToVolumeValueSourceFactory;
    }

    public IValueSourcePerDependency<Decimal?> Create(ISymbol symbolModel, Size size)
    {
      if (size.Kind == DomainSizeKind.LotOrUnit)
        return new ConstantValueSource<Decimal?>(size.Volume);

      // Each call builds a new conversion source, and that source holds its own exchanger
      // subscription.
      return _convertStakesToVolumeValueSourceFactory.Create(size.Stake, symbolModel);
    }
  }
}
