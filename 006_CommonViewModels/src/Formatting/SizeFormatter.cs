/*
 * Chooses how a trade size is printed per symbol. Stake-kind sizes always go to the stake
 * formatter with the deposit asset name. Other sizes follow the symbol's asset-class trading mode:
 * fake spread betting, lots, or unit volume in short or long form. As a listener to trading-mode
 * changes, it re-raises each change as FormattingChangedEvent with the affected asset class. The
 * public overloads only fill in defaults before the single private Format does the dispatch.
 */
using System;
using Common.Domain.Application.Events.Simple;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels.Services.AssetClass;
using Core.Container.Attributes;
using Core.Framework.Extension;
using JetBrains.Annotations;

namespace Common.ViewModels.Formatting;

[Export(InstanceKind.Single, typeof(ISizeFormatter), typeof(IAssetClassTradingModeChangedEventListener))]
public class SizeFormatter : ISizeFormatter, IDisposable, IAssetClassTradingModeChangedEventListener
{
    private readonly IAssetClassSettingsService _assetClassSettingsService;
    private readonly ILotFormatter _lotFormatter;
    private readonly IUnitFormatter _unitFormatter;
    private readonly IStakeFormatter _stakeFormatter;
    private readonly IFakeStakeFormatter _fakeStakeFormatter;
    private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;

    /// <summary>
    /// Owned event; Dispose clears its listeners.
    /// </summary>
    private readonly SimpleEvent<IAssetClass> _formattingChangedEvent = new SimpleEvent<IAssetClass>();

    public SizeFormatter(IAssetClassSettingsService assetClassSettingsService,
        IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
        ILotFormatter lotFormatter,
        [NotNull] IFakeStakeFormatter fakeStakeFormatter,
        IUnitFormatter unitFormatter,
        [NotNull] IStakeFormatter stakeFormatter)
    {
        _assetClassSettingsService = assetClassSettingsService;
        _lotFormatter = lotFormatter;
        _unitFormatter = unitFormatter;
        _stakeFormatter = stakeFormatter;
        _fakeStakeFormatter = fakeStakeFormatter;

        // Registers this instance for mode changes; Dispose removes it.
        _assetClassSettingsService.TradingModeChangedEvent.AddListener(this);

        _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
    }

    /// <summary>
    /// Forwards the asset class unchanged, so listeners can tell which symbols to reformat.
    /// </summary>
    public void OnTradingModeChanged(IAssetClass assetClass)
    {
        _formattingChangedEvent.Raise(assetClass);
    }

    public ISimpleEvent<IAssetClass> FormattingChangedEvent => _formattingChangedEvent;

    public string Format(decimal volume,
        ISymbol symbol,
        bool includeVolumePostfix,
        bool unitsInTheEnd)
    {
        // A raw volume is wrapped with the symbol's LotSize and always uses the short volume form.
        return Format(Size.FromVolume(volume, symbol.LotSize),
            symbol,
            includeVolumePostfix,
            unitsInTheEnd,
            true);
    }

    /// <summary>
    /// Defaults: postfix included and units not placed at the end.
    /// </summary>
    public string Format(decimal volume, ISymbol symbol, bool includeVolumePostfix = true)
    {
        return Format(volume, symbol, includeVolumePostfix, false);
    }

    /// <summary>
    /// Size overload: postfix on, units not at the end, short volume.
    /// </summary>
    public string Format(Size size, ISymbol symbol)
    {
        return Format(size, symbol, true, false, true);
    }


    /// <summary>
    /// Like the Size overload but with the long volume form.
    /// </summary>
    public string FormatWithLongVolume(Size size, ISymbol symbolModel)
    {
        return Format(size, symbolModel, true, false, false);
    }

    private string Format(Size size,
        ISymbol symbol,
        bool includePostfix,
        bool unitsInTheEnd,
        bool shortVolume)
    {
        // Mode and deposit name are read on every call, even for stakes, which use only the name.
        var tradingMode = GetTradingMode(symbol);
        var depositAssetDisplayName = _depositAssetNameEagerValueSource.Value;

        // Stake-kind sizes skip the trading mode entirely and always include the asset name.
        if (size.Kind == DomainSizeKind.Stake)
            return _stakeFormatter.Format(size.Stake,
                depositAssetDisplayName,
                includeAssetName: true);

        // Fake spread betting is checked before Lots; either one returns before unit formatting.
        if (tradingMode == AssetClassTradingMode.FakeSpreadBetting)
            return _fakeStakeFormatter.Format(size, includePostfix);

        if (tradingMode == AssetClassTradingMode.Lots)
            return _lotFormatter.Format(size, includePostfix);

        // unitsInTheEnd applies only to the short form; the long form ignores it.
        return shortVolume
            ? _unitFormatter.FormatToShortVolume(size, symbol, includePostfix, unitsInTheEnd)
            : _unitFormatter.FormatToLongVolume(size, symbol, includePostfix);
    }

    /// <summary>
    /// The mode comes from the settings of the symbol's asset class.
    /// </summary>
    private AssetClassTradingMode GetTradingMode(ISymbol symbol)
    {
        return _assetClassSettingsService.GetSettings(symbol.AssetClass).TradingMode;
    }

    /// <summary>
    /// Detaches from mode changes and drops all subscribers to FormattingChangedEvent.
    /// </summary>
    public void Dispose()
    {
        _assetClassSettingsService.TradingModeChangedEvent.RemoveListener(this);
        _formattingChangedEvent.ClearListeners();
    }
}
