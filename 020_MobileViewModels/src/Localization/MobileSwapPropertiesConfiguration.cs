/*
 * Supplies swap-related symbol-info titles by forwarding to the injected broker strings provider,
 * so the wording follows whichever provider is supplied.
 */
using Common.Domain.Application.Configuration;
using Common.ViewModels.SymbolInfo.Providers.Swap;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Localization
{
	[Export(InstanceKind.Single, typeof(ISwapPropertiesConfiguration))]
	public class MobileSwapPropertiesConfiguration: ISwapPropertiesConfiguration
	{
		private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
		private readonly IBuildConfiguration _buildConfiguration;

		public MobileSwapPropertiesConfiguration(IBrokerSpecificStringsProvider brokerSpecificStringsProvider, IBuildConfiguration buildConfiguration)
		{
			_brokerSpecificStringsProvider = brokerSpecificStringsProvider;
			_buildConfiguration = buildConfiguration;
		}

		public string SwapLongTitle => _brokerSpecificStringsProvider.SwapLong;

		public string SwapShortTitle => _brokerSpecificStringsProvider.SwapShort;

		public string ThreeDaysSwapsTitle => _brokerSpecificStringsProvider.ThreeDaysSwaps;

		/// <summary>
		/// Uses the provider's PipsAsObjective string, which is Points in one broker variant and a
		/// pips string in the other.
		/// </summary>
		public string PipsString => _brokerSpecificStringsProvider.PipsAsObjective;
	}
}
