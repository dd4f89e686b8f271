/*
 * Validates the price-alert form. SpotPrice, SpotPriceType and ConditionType share one rule. It
 * rejects a non-positive price and a condition that the current bid or ask of the context's symbol
 * already meets. The public constructor chains to the private one, so the rules are added before
 * the symbol context is stored. Rules are raised again whenever the symbol or its quotes change,
 * so the result follows the live market. Dispose removes both context handlers.
 */
using System;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
	[Export(InstanceKind.PerLifetimeScope, typeof(ICreateNewAlertContentViewModelValidator))]
	public class CreateNewAlertContentViewModelValidator : MobileValidatorBase<ICreateNewAlertContentViewModel>, ICreateNewAlertContentViewModelValidator
	{
		private readonly ISymbolContext _symbolContext;

		public CreateNewAlertContentViewModelValidator(ISymbolContext symbolContext)
			: this()
		{
			_symbolContext = symbolContext;

			_symbolContext.ValueChanged += OnSymbolContextChanged;
			_symbolContext.QuotesChanged += OnSymbolContextQuotesChanged;
		}

		private CreateNewAlertContentViewModelValidator()
		{
			// Registered for all three properties, so changing the price, its side or the
			// condition re-validates the whole combination.
			AddRule(nameof(ICreateNewAlertContentViewModel.SpotPrice), ValidatePrice);
			AddRule(nameof(ICreateNewAlertContentViewModel.SpotPriceType), ValidatePrice);
			AddRule(nameof(ICreateNewAlertContentViewModel.ConditionType), ValidatePrice);
		}

		/// <summary>
		/// Null when the context has no symbol or the symbol has no bid; Ask behaves the same way.
		/// </summary>
		private Quote? Bid => _symbolContext.Value?.Bid;

		private Quote? Ask => _symbolContext.Value?.Ask;

		/// <summary>
		/// Equality counts as already met. For example, with GreaterOrEqual and a target of 1.2000,
		/// a bid of 1.2050 or 1.2000 gives the error, while 1.1950 gives null. An unknown
		/// SpotPriceType or ConditionType throws ArgumentOutOfRangeException.
		/// </summary>
		private string ValidatePrice(ICreateNewAlertContentViewModel viewModel)
		{
			if (viewModel.SpotPrice <= 0)
			{
				return MobileStrings.PleaseEnterAValidPrice;
			}

			var quote = viewModel.SpotPriceType switch
			{
				SpotPriceType.Bid => Bid,
				SpotPriceType.Ask => Ask,
				_ => throw new ArgumentOutOfRangeException()
			};

			if (!quote.HasValue)
			{
				return null; // NOTE: The purpose was if no quote was found, the alert was still valid, possible to create.
			}

			var spotPrice = quote.Value.Value;

			return viewModel.ConditionType switch
			{
				ConditionType.GreaterOrEqual when spotPrice >= viewModel.SpotPrice =>
					MobileStrings.PriceValidation_TheConditionIsAlreadyMet,
				ConditionType.LessOrEqual when spotPrice <= viewModel.SpotPrice =>
					MobileStrings.PriceValidation_TheConditionIsAlreadyMet,
				ConditionType.GreaterOrEqual => null,
				ConditionType.LessOrEqual => null,
				_ => throw new ArgumentOutOfRangeException()
			};
		}

		private void OnSymbolContextChanged()
		{
			RaiseRulesChanged();
		}

		/// <summary>
		/// Any quote type change triggers re-validation; the type itself is ignored.
		/// </summary>
		private void OnSymbolContextQuotesChanged(QuoteType _)
		{
			RaiseRulesChanged();
		}

		public void Dispose()
		{
			_symbolContext.ValueChanged -= OnSymbolContextChanged;
			_symbolContext.QuotesChanged -= OnSymbolContextQuotesChanged;
		}
	}
}
