/*
 * Decides which base symbol-info properties the mobile app shows, using the broker build flag and
 * the trading account type. It takes the minimum-change title from the injected broker strings
 * provider.
 */
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Common.ViewModels.SymbolInfo.Providers.Base;
using Core.Container.Attributes;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Localization
{
	[Export(InstanceKind.Single, typeof(IBasePropertiesConfiguration))]
	public class MobileBasePropertiesConfiguration: IBasePropertiesConfiguration
	{
		private readonly ITradingAccountInfo _tradingAccountInfo;
		private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
		private readonly IBuildConfiguration _buildConfiguration;

		public MobileBasePropertiesConfiguration([NotNull] IBuildConfiguration buildConfiguration,
		                                         [NotNull] IBrokerSpecificStringsProvider brokerSpecificStringsProvider, [NotNull] ITradingAccountInfo tradingAccountInfo)
		{
			_buildConfiguration = buildConfiguration;
			_brokerSpecificStringsProvider = brokerSpecificStringsProvider;
			_tradingAccountInfo = tradingAccountInfo;
		}

		/// <summary>
		/// Hidden for Elronex builds and for any spread-betting account, real or fake. For example,
		/// a non-Elronex build with fake spread betting hides it.
		/// </summary>
		public bool IsBaseAssetVisible => !_buildConfiguration.IsElronexBroker && _tradingAccountInfo.TraderAccountType != AccountType.SpreadBetting && !_tradingAccountInfo.IsFakeSpreadBetting;

		public string MinimumChangeTitle => _brokerSpecificStringsProvider.SymbolInfoMinimumChange;

		/// <summary>
		/// Ignores the broker flag, so only spread betting, real or fake, hides the quote asset.
		/// </summary>
		public bool IsQuoteAssetVisible => _tradingAccountInfo.TraderAccountType != AccountType.SpreadBetting && !_tradingAccountInfo.IsFakeSpreadBetting;

		/// <summary>
		/// Pip position and unit risk use opposite conditions, so exactly one of them is visible
		/// for any build.
		/// </summary>
		public bool IsPipPositionVisible => !_buildConfiguration.IsElronexBroker;

		public bool IsUnitRiskVisible => _buildConfiguration.IsElronexBroker;
	}
}
