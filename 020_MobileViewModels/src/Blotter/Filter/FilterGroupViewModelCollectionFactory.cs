/*
 * Builds the check-box groups for the filter screen, each option bound to the shared mutable
 * filter. Groups come out in a fixed order, and build configuration flags decide whether the copy
 * group and some market analysis options are included. Group view models come from the group
 * factory, options from the option factory, and the trading-accounts group from its own factory.
 */
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Filter.Options;
using Mobile.ViewModels.Controls.CheckBoxTree;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Blotter.Filter
{
	[Export(InstanceKind.Single, typeof(IFilterGroupViewModelCollectionFactory))]
	public partial class FilterGroupViewModelCollectionFactory : IFilterGroupViewModelCollectionFactory
	{
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IFilterOptionFactory _filterOptionFactory;
		private readonly IFilterGroupViewModelFactory _groupFactory;
		private readonly ITradingAccountsFilterGroupFactory _tradingAccountsFilterGroupFactory;

		public FilterGroupViewModelCollectionFactory(IFilterGroupViewModelFactory groupFactory,
			IBuildConfiguration buildConfiguration,
			IFilterOptionFactory filterOptionFactory,
			ITradingAccountsFilterGroupFactory tradingAccountsFilterGroupFactory)
		{
			_groupFactory = groupFactory;
			_buildConfiguration = buildConfiguration;
			_filterOptionFactory = filterOptionFactory;
			_tradingAccountsFilterGroupFactory = tradingAccountsFilterGroupFactory;
		}

		public ICheckBoxTreeGroupViewModel[] CreateGroups(IMutableFilter filter)
		{
			// ToArray makes each call build the groups once. The caller owns the returned view
			// models; FilterEventsViewModel disposes them.
			return CreateGroupsEnumerable(filter).ToArray();
		}

		/// <summary>
		/// Order: market analysis, trading accounts, trading events, transactions, copy (only when
		/// IsCopyEnabled), then the Pellaro group, so five or six groups.
		/// </summary>
		private IEnumerable<ICheckBoxTreeGroupViewModel> CreateGroupsEnumerable(IMutableFilter filter)
		{
			yield return CreateMarketAnalysisGroup(filter);
			yield return _tradingAccountsFilterGroupFactory.Create(filter);
			yield return CreateTradingEventsGroup(filter);
			yield return CreateTransactionsGroup(filter);

			if (_buildConfiguration.IsCopyEnabled)
			{
				yield return CreateCopyGroup(filter);
			}

			yield return CreatePellaroGroup(filter);
		}

		/// <summary>
		/// Calendar, financial news and crypto news options are always present, and each news
		/// option covers two item types (plain and with image). The two symbol-alias options depend
		/// on separate flags, giving three to five options.
		/// </summary>
		private IEnumerable<IFilterOption> CreateMarketAnalysisOptions(IMutableFilter filter)
		{
			yield return _filterOptionFactory.CreateTypeOption(filter,
				MobileStrings.CalendarEvents,
				BlotterItemType.EconomicCalendar);

			if (_buildConfiguration.ShowAutochartists)
				yield return _filterOptionFactory.CreateSymbolAliasesOption(filter,
					"Autochartist",
					BlotterItemType.Autochartist);

			if (_buildConfiguration.ShowTradingCentral)
				yield return _filterOptionFactory.CreateSymbolAliasesOption(filter,
					"Trading Central",
					BlotterItemType.TradingCentralAlert);

			yield return _filterOptionFactory.CreateTypeOption(filter,
				MobileStrings.FinancialNews,
				BlotterItemType.FinancialNews,
				BlotterItemType.FinancialNewsWithImage);

			yield return _filterOptionFactory.CreateTypeOption(filter,
				MobileStrings.CryptoNews,
				BlotterItemType.CryptoNews,
				BlotterItemType.CryptoNewsWithImage);
		}

		/// <summary>
		/// Two options, login and account created, each tied to a single item type.
		/// </summary>
		private ICheckBoxTreeGroupViewModel CreatePellaroGroup(IMutableFilter filter)
		{
			var subOptions = _groupFactory.Create(MobileStrings.CTraderIdEvents,
				_filterOptionFactory.CreateTypeOption(filter,
					MobileStrings.LoginAsNoun,
					BlotterItemType.PellaroLogin),
				_filterOptionFactory.CreateTypeOption(filter,
					MobileStrings.AccountCreated,
					BlotterItemType.AccountCreated));

			return subOptions;
		}

		/// <summary>
		/// Each option is created from its own type list, converted to an array after the copy flag
		/// has had its chance to extend it.
		/// </summary>
		private ICheckBoxTreeGroupViewModel CreateTransactionsGroup(IMutableFilter filter)
		{
			var depositTypes = new List<BlotterItemType> {BlotterItemType.Deposit};
			var withdrawalTypes = new List<BlotterItemType> {BlotterItemType.Withdrawal};

			if (_buildConfiguration.IsCopyEnabled)
			{
				depositTypes.Add(BlotterItemType.Deposit);
				withdrawalTypes.Add(BlotterItemType.Withdrawal);
			}

			return _groupFactory.Create(MobileStrings.Transactions,
				_filterOptionFactory.CreateTypeOption(filter,
					MobileStrings.DepositAsNoun,
					depositTypes.ToArray()),
				_filterOptionFactory.CreateTypeOption(filter,
					MobileStrings.WithdrawalAsNoun,
					withdrawalTypes.ToArray()));
		}

		/// <summary>
		/// Five options, one item type each. The pending-order-rejected label maps to
		/// BlotterItemType.OrderRejected.
		/// </summary>
		private ICheckBoxTreeGroupViewModel CreateTradingEventsGroup(IMutableFilter filter)
		{
			return _groupFactory.Create(MobileStrings.TradingNotification_TradingEvents,
				_filterOptionFactory.CreateTypeOption(filter,
					MobileStrings.MarketOrderFilled,
					BlotterItemType.MarketOrderFilled),
				_filterOptionFactory.CreateTypeOption(filter,
					MobileStrings.PendingOrderFilled,
					BlotterItemType.PendingOrderFilled),
				_filterOptionFactory.CreateTypeOption(filter,
					MobileStrings.PositionModified,
					BlotterItemType.PositionModified),
				_filterOptionFactory.CreateTypeOption(filter,
					MobileStrings.PositionClosed,
					BlotterItemType.PositionClosed),
				_filterOptionFactory.CreateTypeOption(filter,
					MobileStrings.PendingOrderRejected,
					BlotterItemType.OrderRejected));
		}

		private ICheckBoxTreeGroupViewModel CreateMarketAnalysisGroup(IMutableFilter filter)
		{
			// The lazy option sequence is materialized here because the group factory takes a
			// params array.
			return _groupFactory.Create(MobileStrings.MarketAnalysis, CreateMarketAnalysisOptions(filter).ToArray());
		}
	}
}
