/*
 * Exposes one position's display values (net profit as number and text, used margin text, entry
 * and estimated close quotes, stop-loss and take-profit distances), each held in a calculated
 * field named after its property. Events from the position context, the calculated-values source
 * and the two deposit-asset sources call Refresh on only the fields that depend on them. A full
 * position update refreshes every field by chaining the other two handlers. Dispose detaches the
 * handlers attached in the constructor.
 */
using System;
using Common.Domain.Extensions;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Apps.TradeApp.Positions;

/// <summary>
/// Built once per lifetime scope rather than shared app-wide, so each instance follows the one
/// position context it is given.
/// </summary>
[Export(InstanceKind.PerLifetimeScope, typeof(IPositionContextViewModel))]
public sealed class PositionContextViewModel : Base.ViewModel, IPositionContextViewModel, IDisposable
{
    private readonly IPositionContextCalculatedValues _calculatedValues;
    private readonly IPositionContext _context;
    private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
    private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
    private readonly ICalculatedField<Quote> _entryPriceField;
    private readonly ICalculatedField<Quote?> _estimatedClosePriceField;
    private readonly IMoneyFormatter _moneyFormatter;
    private readonly ICalculatedField<decimal?> _netProfitField;
    private readonly ICalculatedField<string> _netProfitTextField;
    private readonly ICalculatedField<decimal?> _stopLossDistanceField;
    private readonly ICalculatedField<decimal?> _takeProfitDistanceField;
    private readonly ICalculatedField<string> _marginField;

    public PositionContextViewModel(IPositionContext context,
        IPositionContextCalculatedValues calculatedValues,
        IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
        IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
        IMoneyFormatter moneyFormatter)
    {
        _context = context;
        _calculatedValues = calculatedValues;
        _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
        _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
        _moneyFormatter = moneyFormatter;

        // Each field is created under the nameof of the public property that reads it, so renaming
        // a property keeps the pair in step.
        _netProfitTextField =
            this.CreateCalculatedField(nameof(NetProfitText), CalculateNetProfitText);
        _netProfitField = this
            .CreateCalculatedField(nameof(NetProfit), () => Position.Profits.NetProfit);

        _marginField = this.CreateCalculatedField(nameof(MarginText), CalculateMarginText);

        _stopLossDistanceField = this.CreateCalculatedField(nameof(StopLossDistance),
            () => _calculatedValues.StopLossDistance);
        _takeProfitDistanceField = this.CreateCalculatedField(nameof(TakeProfitDistance),
            () => _calculatedValues.TakeProfitDistance);
        // Both price fields convert the raw price to a Quote using the symbol of the position
        // currently held by the context.
        _entryPriceField =
            this.CreateCalculatedField(nameof(EntryPrice),
                () => Position.EntryPrice.ToQuote(_context.Value.Symbol));
        _estimatedClosePriceField = this.CreateCalculatedField(nameof(EstimatedClosePrice),
            () => Position.EstimatedClosePrice.ToQuote(_context.Value.Symbol));

        // These handlers keep the view model subscribed to the context and value sources; Dispose
        // must remove each of them.
        _context.PositionRecalculated += OnPositionRecalculated;
        _context.PositionUpdated += OnPositionUpdated;
        _calculatedValues.Recalculated += OnCalculatedValuesRecalculated;

        _depositAssetDigitsEagerValueSource.Invalidated += RefreshDepositAssetDependentFields;
        _depositAssetNameEagerValueSource.Invalidated += RefreshDepositAssetDependentFields;
    }

    /// <summary>
    /// Read through the context on every access, so the calculators always see the context's
    /// current position rather than one captured at construction.
    /// </summary>
    private IPosition Position => _context.Value;

    public string NetProfitText => _netProfitTextField.Value;

    public decimal? NetProfit => _netProfitField.Value;

    public string MarginText => _marginField.Value;

    public Quote EntryPrice => _entryPriceField.Value;

    public Quote? EstimatedClosePrice => _estimatedClosePriceField.Value;

    public decimal? StopLossDistance => _stopLossDistanceField.Value;

    public decimal? TakeProfitDistance => _takeProfitDistanceField.Value;

    /// <summary>
    /// Margin text and net profit text both format with the deposit asset name and digit count, so
    /// a change in either source refreshes both; the numeric NetProfit field does not use them and
    /// is left alone.
    /// </summary>
    private void RefreshDepositAssetDependentFields()
    {
        _marginField.Refresh();
        _netProfitTextField.Refresh();
    }

    /// <summary>
    /// The formatted amount (used margin, deposit asset name, digit count) is inserted into the
    /// localized "used margin" pattern.
    /// </summary>
    private string CalculateMarginText() =>
        string.Format(MobileStrings.UsedMarginColon_0_,
            _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(Position.UsedMargin,
                _depositAssetNameEagerValueSource.Value, _depositAssetDigitsEagerValueSource.Value));

    /// <summary>
    /// A missing net profit is shown as "-" instead of a formatted amount; a value such as 12.5
    /// goes through the same formatter as the margin text.
    /// </summary>
    private string CalculateNetProfitText()
    {
        decimal? netProfit = Position.Profits.NetProfit;

        return !netProfit.HasValue
            ? "-"
            : _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(netProfit.Value,
                _depositAssetNameEagerValueSource.Value, _depositAssetDigitsEagerValueSource.Value);
    }

    private void OnCalculatedValuesRecalculated()
    {
        _stopLossDistanceField.Refresh();
        _takeProfitDistanceField.Refresh();
    }

    /// <summary>
    /// Refreshes margin and entry price, then calls the other two handlers, so all seven fields are
    /// refreshed after an update.
    /// </summary>
    private void OnPositionUpdated()
    {
        _marginField.Refresh();
        _entryPriceField.Refresh();

        OnCalculatedValuesRecalculated();
        OnPositionRecalculated();
    }

    /// <summary>
    /// Refreshes only the fields that follow the position's profit and estimated close price;
    /// margin, entry price and the distances are left unchanged.
    /// </summary>
    private void OnPositionRecalculated()
    {
        _estimatedClosePriceField.Refresh();
        _netProfitTextField.Refresh();
        _netProfitField.Refresh();
    }

    /// <summary>
    /// Removes each handler attached in the constructor.
    /// </summary>
    public void Dispose()
    {
        _context.PositionRecalculated -= OnPositionRecalculated;
        _context.PositionUpdated -= OnPositionUpdated;

        _depositAssetDigitsEagerValueSource.Invalidated -= RefreshDepositAssetDependentFields;
        _depositAssetNameEagerValueSource.Invalidated -= RefreshDepositAssetDependentFields;

        _calculatedValues.Recalculated -= OnCalculatedValuesRecalculated;

        _depositAssetDigitsEagerValueSource.Invalidated -= RefreshDepositAssetDependentFields;
        _depositAssetNameEagerValueSource.Invalidated -= RefreshDepositAssetDependentFields;
    }
}
