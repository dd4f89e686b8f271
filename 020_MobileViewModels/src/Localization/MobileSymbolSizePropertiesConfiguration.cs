/*
 * Supplies size-related symbol-info titles from the broker strings provider. It also decides
 * whether commission, maximum size and lot size are visible, and whether sizes are shown as
 * stakes. These decisions come from the broker build flag and the account type.
 */
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Common.ViewModels.SymbolInfo.Providers.Size;
using Core.Container.Attributes;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Localization
{
	[Export(InstanceKind.Single, typeof(ISymbolSizePropertiesConfiguration))]
	public class MobileSymbolSizePropertiesConfiguration: ISymbolSizePropertiesConfiguration
	{
		private readonly ITradingAccountInfo _tradingAccountInfo;
		private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
		private readonly IBuildConfiguration _buildConfiguration;

		public MobileSymbolSizePropertiesConfiguration([NotNull] IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
		                                               [NotNull] IBuildConfiguration buildConfiguration, [NotNull] ITradingAccountInfo tradingAccountInfo)
		{
			_brokerSpecificStringsProvider = brokerSpecificStringsProvider;
			_buildConfiguration = buildConfiguration;
			_tradingAccountInfo = tradingAccountInfo;
		}

		public string MinimumTradeQuantityTitle => _brokerSpecificStringsProvider.MinimumTradeQuantity;

		public string MaximumTradeQuantityTitle => _brokerSpecificStringsProvider.MaximumTradeQuantity;

		public string MinimumTradeVolumeTitle => _brokerSpecificStringsProvider.MinimumTradeVolume;

		public string MaximumTradeVolumeTitle => _brokerSpecificStringsProvider.MaximumTradeVolume;

		public string MinimumTradeSizeTitle => _brokerSpecificStringsProvider.MinimumTradeSize;

		public string MaximumTradeSizeTitle => _brokerSpecificStringsProvider.MaximumTradeSize;

		/// <summary>
		/// Commission and maximum size are hidden only for Elronex builds.
		/// </summary>
		public bool IsCommissionVisible => !_buildConfiguration.IsElronexBroker;

		public bool IsMaximumSizeVisible => !_buildConfiguration.IsElronexBroker;

		/// <summary>
		/// Hidden only when the build is Elronex and the account is spread betting. For example, an
		/// Elronex build with any other account type still shows lot size. Fake spread betting is
		/// not checked here, unlike the base-properties visibility.
		/// </summary>
		public bool IsLotSizeVisible => !_buildConfiguration.IsElronexBroker || !(_tradingAccountInfo.TraderAccountType == AccountType.SpreadBetting);

		/// <summary>
		/// Stakes are used for any build whenever the account type is spread betting. Fake spread
		/// betting does not switch them on.
		/// </summary>
		public bool UseStakes => _tradingAccountInfo.TraderAccountType == AccountType.SpreadBetting;
	}
}
