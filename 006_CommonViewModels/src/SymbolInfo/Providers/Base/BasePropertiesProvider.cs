/*
 * Builds the rows of base symbol properties: base and quote assets, minimum change, pip position,
 * unit risk and maximum leverage. The constructor and each OnSymbolModelUpdated call request
 * dynamic leverage for the symbol. When that request succeeds, the result is stored and
 * UpdateProperties rebuilds the rows. Whether most rows are shown comes from the injected
 * configuration.
 */
using System.Collections.Generic;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.SymbolInfo.Providers.Base
{
	[Export(InstanceKind.PerDependency, typeof(IBasePropertiesProvider))]
	public class BasePropertiesProvider : SymbolPropertiesProviderBase, IBasePropertiesProvider
	{
		private readonly IDynamicLeverageRepository _dynamicLeverageRepository;
		private readonly ISymbolPropertyViewModelFactory _symbolPropertyViewModelFactory;
		private readonly IBasePropertiesConfiguration _configuration;

		/// <summary>
		/// Only replaced on success, so a failed request leaves the previous result in place.
		/// </summary>
		private DynamicLeveragePromiseResult _dynamicLeverageResult;

		public BasePropertiesProvider(
			ISymbol symbolModel,
			IDynamicLeverageRepository dynamicLeverageRepository,
			ISymbolPropertyViewModelFactory symbolPropertyViewModelFactory,
			IBasePropertiesConfiguration configuration) : base(symbolModel)
		{
			_dynamicLeverageRepository = dynamicLeverageRepository;
			_symbolPropertyViewModelFactory = symbolPropertyViewModelFactory;
			_configuration = configuration;

			GetDynamicLeverageAndUpdateProperties();
		}

		private void GetDynamicLeverageAndUpdateProperties()
		{
			_dynamicLeverageRepository
				.GetLeverageBySymbolModelAsync(SymbolModel)
				.OnSuccess(result =>
				{
					_dynamicLeverageResult = result;
					// Rows are rebuilt only after leverage arrives, so a failed request never
					// triggers a rebuild from here.
					UpdateProperties();
				});
		}

		protected override void OnSymbolModelUpdated()
		{
			GetDynamicLeverageAndUpdateProperties();
		}

		/// <summary>
		/// Wraps fixed header and value strings in constant sources, so a row keeps its text until
		/// the rows are rebuilt.
		/// </summary>
		private ISymbolPropertyViewModel CreateSymbolProperty(string header, string value)
		{
			var headerValueSource = new ConstantValueSource<string>(header);
			var valueValueSource = new ConstantValueSource<string>(value);

			return _symbolPropertyViewModelFactory.Create(headerValueSource, valueValueSource);
		}

		protected override IEnumerable<ISymbolPropertyViewModel> CreateProperties()
		{
			if (_configuration.IsBaseAssetVisible)
			{
				yield return CreateSymbolProperty(MobileStrings.TradeWatch_BaseAsset, SymbolModel.BaseAsset.DisplayName);
			}

			if (_configuration.IsQuoteAssetVisible)
			{
				yield return CreateSymbolProperty(MobileStrings.TradeWatch_QuoteAsset, SymbolModel.QuoteAsset.DisplayName);
			}

			// Minimum change is always listed, and its title comes from configuration rather than
			// a fixed string.
			yield return CreateSymbolProperty(_configuration.MinimumChangeTitle, SymbolModel.DigitsInfo.MinimumChange.ToString());

			if (_configuration.IsPipPositionVisible)
			{
				yield return CreateSymbolProperty(MobileStrings.PipPosition, SymbolModel.DigitsInfo.PipPosition.ToString());
			}

			if (_configuration.IsUnitRiskVisible)
			{
				yield return CreateSymbolProperty(MobileStrings.UnitRisk, SymbolModel.DigitsInfo.PipSize.ToString());
			}

			// Maximum leverage appears only for a positive leverage when dynamic leverage is not
			// supported. A zero leverage or a dynamic one leaves the row out.
			if (_dynamicLeverageResult.Leverage > decimal.Zero && !_dynamicLeverageResult.IsDynamicLeverageSupported)
			{
				yield return CreateSymbolProperty(MobileStrings.TradeWatch_MaximumLeverage, _dynamicLeverageResult.Leverage.ToString());
			}
		}
	}
}
