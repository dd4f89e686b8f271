/*
 * Produces the localized volume label from the current size's volume and the symbol's measurement
 * units. It recalculates whenever the size or the symbol context changes.
 */
using Common.Domain.Symbols;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    [Export(InstanceKind.PerDependency, typeof(IVolumeValueSource))]
    public class VolumeValueSource : ValueSource<string>, IVolumeValueSource
    {
        private readonly ISizeContext _sizeContext;
        private readonly IContext<ISymbol> _symbolContext;
        private readonly IMoneyFormatter _moneyFormatter;

        public VolumeValueSource(ISizeContext sizeContext, IContext<ISymbol> symbolContext, IMoneyFormatter moneyFormatter)
        {
            _sizeContext = sizeContext;
            _symbolContext = symbolContext;
            _moneyFormatter = moneyFormatter;

            // The text reads both contexts, so a change in either one invalidates it.
            _sizeContext.ValueChanged += Invalidate;
            _symbolContext.ValueChanged += Invalidate;
        }

        protected override string CalculateValue()
        {
            var volume = _sizeContext.Value.Volume;
            var measurementUnits = _symbolContext.Value.MeasurementUnits;
            var formattedVolume = _moneyFormatter.FormatWithPrefixAsSign(volume, measurementUnits);
            return string.Format(MobileStrings.Volume__0_, formattedVolume);
        }
    }
}
