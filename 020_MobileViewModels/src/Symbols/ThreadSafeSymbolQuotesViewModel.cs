/*
 * Exposes one symbol's ask, bid, high, low, spread, quote availability and a localized bid/ask
 * line as calculated fields tied to property names of this view model. It registers itself as a
 * listener on the symbol's quote-change event. On each notification it refreshes every field and
 * then raises QuotesChanged. Dispose removes the listener. The factory at the end builds a new
 * instance for each symbol it is given.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Common.Domain.Extensions;

namespace Mobile.ViewModels.Symbols;

public class ThreadSafeSymbolQuotesViewModel : ViewModel, IMobileSymbolQuotesViewModel, IQuotesChangedListener
{
    private readonly ICalculatedField<Quote?> _ask;
    private readonly ICalculatedField<Quote?> _bid;
    private readonly ICalculatedField<string?> _bidAskDescription;
    private readonly ICalculatedField<bool> _hasQuotes;
    private readonly ICalculatedField<Quote?> _high;
    private readonly ICalculatedField<Quote?> _low;
    private readonly ICalculatedField<decimal?> _spread;
    private readonly ISymbol _symbol;

    public ThreadSafeSymbolQuotesViewModel(ISymbol symbol)
    {
        _symbol = symbol;

        _ask = CalculatedFields.CreateCalculatedField(this, nameof(Ask), () => _symbol.Ask);
        _bid = CalculatedFields.CreateCalculatedField(this, nameof(Bid), () => _symbol.Bid);
        _high = CalculatedFields.CreateCalculatedField(this, nameof(High), () => _symbol.High);
        _low = CalculatedFields.CreateCalculatedField(this, nameof(Low), () => _symbol.Low);
        _hasQuotes = CalculatedFields.CreateCalculatedField(this, nameof(HasQuotes), () => _symbol.HasQuotes());
        _spread = CalculatedFields.CreateCalculatedField(this, nameof(Spread), CalculateSpread);

        // The description reads the Bid and Ask properties, so it shows the values those fields
        // held at its last refresh.
        _bidAskDescription =
            CalculatedFields.CreateCalculatedField(this, nameof(BidAskDescription), () => string.Format(MobileStrings.Bid_0_Ask_1, Bid, Ask));

        // Registration comes after every field is created, because a notification refreshes all of
        // them.
        _symbol.QuotesChangedEvent.AddListener(this, true);
    }

    #region IMobileSymbolQuotesViewModel Members

    public event Action? QuotesChanged;

    public event Action? HasQuotesChanged;

    public Quote? Ask => _ask.Value;

    public Quote? Bid => _bid.Value;

    public decimal? Spread => _spread.Value;

    public Quote? High => _high.Value;

    public Quote? Low => _low.Value;

    public bool HasQuotes => _hasQuotes.Value;

    public string? BidAskDescription => _bidAskDescription.Value;

    #endregion

    #region IQuotesChangedListener Members

    /// <summary>
    /// The symbol and flags are not inspected; any quote change refreshes all fields.
    /// </summary>
    public void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
    {
        UpdateQuotes();
        QuotesChanged.Raise();
    }

    #endregion

    /// <summary>
    /// Bid, ask and quote availability are refreshed before the spread and the description, because
    /// those two read the HasQuotes, Ask and Bid properties, which come from these fields.
    /// </summary>
    private void UpdateQuotes()
    {
        _ask.Refresh();
        _bid.Refresh();
        _hasQuotes.Refresh();
        _spread.Refresh();
        _high.Refresh();
        _low.Refresh();
        _bidAskDescription.Refresh();
    }

    /// <summary>
    /// Returns null unless quotes exist and both sides are present. Otherwise ask minus bid is
    /// converted with ToPips; for example, ask 1.1002 and bid 1.1000 give 0.0002 before conversion.
    /// </summary>
    private decimal? CalculateSpread()
    {
        if (!HasQuotes || !Ask.HasValue || !Bid.HasValue)
        {
            return null;
        }

        return (Ask.Value - Bid.Value).ToPips();
    }

    public void Dispose()
    {
        _symbol.QuotesChangedEvent.RemoveListener(this);
    }
}

[Export(InstanceKind.PerLifetimeScope, typeof(IThreadSafeSymbolQuotesViewModelFactory), typeof(IMobileSymbolQuotesViewModelFactory))]
public class ThreadSafeSymbolQuotesViewModelFactory : IThreadSafeSymbolQuotesViewModelFactory, IMobileSymbolQuotesViewModelFactory
{
    /// <summary>
    /// Each call returns a new, unshared instance. Its Dispose is what detaches it from the
    /// symbol's quote event.
    /// </summary>
    public IMobileSymbolQuotesViewModel Create(ISymbol symbol)
    {
        return new ThreadSafeSymbolQuotesViewModel(symbol);
    }
}
