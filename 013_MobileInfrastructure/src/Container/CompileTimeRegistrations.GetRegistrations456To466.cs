/*
 * Eleven static lookups turn a requested service Type into the container registrations that can
 * supply it. Each one compares serviceType.FullName with a fixed set of name strings. On the first
 * hit it passes CreateRegistrations four things: the implementation type, an InstanceKind, an
 * Owned value and the array of types the implementation is served as. A miss returns EmptyArray.
 * The methods touch no member besides CreateRegistrations and EmptyArray and keep no state, so
 * they can be called in any order and repeatedly, and every hit builds a fresh served-types array
 * and calls CreateRegistrations again rather than reusing an earlier result.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		#region [ Resolve Registrations ]

		/// <summary>
		/// Maps one service type to its registrations by comparing serviceType.FullName with
		/// literal names using ordinal, case-sensitive string equality. A null serviceType throws
		/// NullReferenceException when FullName is read. A type whose FullName is null, such as a
		/// generic type parameter, matches no key and gets EmptyArray. The keys are strings while
		/// the registrations use typeof, so renaming or moving a service type updates the typeof
		/// references but leaves the key stale, and the type then silently resolves to nothing.
		/// Branches are tried top to bottom and the first match returns, so a duplicated key would
		/// make the later branch unreachable.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations456(Type serviceType)
		{
			// Every entry in these methods pairs Single with Owned.ByContainer, PerLifetimeScope
			// with Owned.ByContainer and PerDependency with Owned.Externally. New entries should
			// keep the same pairing.
			if(serviceType.FullName == "Common.Domain.Account.ICreateLiveTraderAccountController")
			{
				// The key and the only served type name the same interface, which is what lets a
				// request for ICreateLiveTraderAccountController reach this entry. The
				// implementation sits in Common.Infrastructure.Connection.CreateAccount, a
				// different namespace, but only the interface name has to match the string.
				return CreateRegistrations(typeof(Common.Infrastructure.Connection.CreateAccount.CreateLiveTraderAccountController), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Domain.Account.ICreateLiveTraderAccountController)}	);
			}
			// A request for this interface costs two string comparisons: the account controller
			// key fails first, then this one succeeds and returns.
			if(serviceType.FullName == "Mobile.ViewModels.Notifications.INotificationThreadSafeWrapperViewModel")
			{
				// Unlike the Single entry above, this is PerDependency with Owned.Externally. The
				// served-types array holds only the interface, so
				// NotificationThreadSafeWrapperViewModel is not listed under its own concrete
				// type.
				return CreateRegistrations(typeof(Mobile.ViewModels.Notifications.NotificationThreadSafeWrapperViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Notifications.INotificationThreadSafeWrapperViewModel)}	);
			}
			// The factory and its interface share the NewDrawings namespace. Moving either one
			// changes the typeof reference below but not this key string.
			if(serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.IDrawingAnchorsServiceFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.DrawingAnchorsServiceFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.ViewModels.Chart.NewDrawings.IDrawingAnchorsServiceFactory)}	);
			}
			// The nested UIThreadDrawings segment is part of FullName. A type with the same simple
			// name declared directly in NewDrawings would not match this key.
			if(serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.IDrawingForUIThreadFilter")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.DrawingForUIThreadFilter), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.IDrawingForUIThreadFilter)}	);
			}
			// Any type not named above ends here, including one with a null FullName.
			return EmptyArray;
		}

		/// <summary>
		/// Nine keys are tested in order. A request for the last one, the average-followers
		/// calculator, is compared against all nine strings before it matches, and an unknown type
		/// also makes nine failed comparisons before EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations457(Type serviceType)
		{
			if(serviceType.FullName == "Common.Domain.User.ITimeZoneOffsetsProvider")
			{
				return CreateRegistrations(typeof(Common.Domain.User.TimeZoneOffsetsProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Domain.User.ITimeZoneOffsetsProvider)}	);
			}
			if(serviceType.FullName == "Common.Infrastructure.Server.Trendbars.Translators.IProtoTrendBarTranslator")
			{
				// The served types include the concrete ProtoTrendBarTranslator as well as its
				// interface, so this one registration answers both. Only the interface name is the
				// lookup key here.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Trendbars.Translators.ProtoTrendBarTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Infrastructure.Server.Trendbars.Translators.ProtoTrendBarTranslator), typeof(Common.Infrastructure.Server.Trendbars.Translators.IProtoTrendBarTranslator)}	);
			}
			// The key and the implementation share the Mobile.AlgoModel.DataManager namespace.
			// This is a PerDependency entry served only as the interface, not as
			// UIThreadDataManagerSynchronizationContainer itself.
			if(serviceType.FullName == "Mobile.AlgoModel.DataManager.IUIThreadDataManagerSynchronizationContainer")
			{
				return CreateRegistrations(typeof(Mobile.AlgoModel.DataManager.UIThreadDataManagerSynchronizationContainer), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.AlgoModel.DataManager.IUIThreadDataManagerSynchronizationContainer)}	);
			}
			// The interface lives under Mobile.ViewModels while the implementation below lives
			// under Mobile.Infrastructure.Repositories. The key follows the requested interface,
			// so relocating only the implementation needs no change to this string.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IFilteredStrategySortingNotificationService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.FilteredStrategySortingNotificationService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IFilteredStrategySortingNotificationService)}	);
			}
			if(serviceType.FullName == "Mobile.Infrastructure.Chat.MarkMessagesAsRead.IChatMarkMessagesAsReadService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Chat.MarkMessagesAsRead.ChatMarkMessagesAsReadService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.Infrastructure.Chat.MarkMessagesAsRead.IChatMarkMessagesAsReadService)}	);
			}
			// A request for IShortMonthFormatService reaches this branch only after the five keys
			// above have failed, because each if is evaluated in turn until one returns.
			if(serviceType.FullName == "Mobile.ViewModels.Services.IShortMonthFormatService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.ShortMonthFormatService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.ViewModels.Services.IShortMonthFormatService)}	);
			}
			// Keyed on the concrete class rather than an interface. The class is both the key and
			// the only served type.
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Controllers.AutoScaleController")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Controllers.AutoScaleController), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Chart.Controllers.AutoScaleController)}	);
			}
			// The key spells out the full MainTab.Cards path of the interface. The implementation
			// uses the same path without the leading I, and it is served only under the interface.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewMarketDepthCardViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.SymbolOverviewMarketDepthCardViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewMarketDepthCardViewModel)}	);
			}
			// This is the ninth and last comparison in this method. The calculator is
			// PerDependency with Owned.Externally and is served only as
			// IStrategyProviderAverageFollowersCalculator.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderAverageFollowersCalculator")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.StrategyProviderAverageFollowersCalculator), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderAverageFollowersCalculator)}	);
			}
			return EmptyArray;
		}

		/// <summary>
		/// There are four keys: three Common.* interfaces and one Mobile.ViewModels.Kyc interface.
		/// Each maps to the class of the same name without the leading I, and each is served only
		/// under its interface.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations458(Type serviceType)
		{
			if(serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.ITradingPurposeQuestionTranslator")
			{
				// The translator is a Single entry keyed by its ProfileManagement.Translation
				// interface. A request for the concrete TradingPurposeQuestionTranslator matches
				// no branch here.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.TradingPurposeQuestionTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Infrastructure.Server.ProfileManagement.Translation.ITradingPurposeQuestionTranslator)}	);
			}
			if(serviceType.FullName == "Common.Infrastructure.Analytic.Monitors.Trading.IOrderTypeForAnalyticProvider")
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Analytic.Monitors.Trading.OrderTypeForAnalyticProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Infrastructure.Analytic.Monitors.Trading.IOrderTypeForAnalyticProvider)}	);
			}
			// This key and the two above are all Single with Owned.ByContainer. A request for the
			// symbol description loader costs three comparisons before it returns.
			if(serviceType.FullName == "Common.Infrastructure.Server.SymbolDescription.ISymbolDescriptionLoader")
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.SymbolDescription.SymbolDescriptionLoader), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Infrastructure.Server.SymbolDescription.ISymbolDescriptionLoader)}	);
			}
			// This is the only PerDependency entry in this method, so FundsManagementScreenMonitor
			// is the one registration here paired with Owned.Externally.
			if(serviceType.FullName == "Mobile.ViewModels.Kyc.IFundsManagementScreenMonitor")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.FundsManagementScreenMonitor), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Kyc.IFundsManagementScreenMonitor)}	);
			}
			return EmptyArray;
		}

		/// <summary>
		/// Plain interface keys sit next to two closed generic keys. A request for
		/// IContext&lt;T&gt; with any T other than IPosition or ISymbol, or for the open IContext`1
		/// definition, whose FullName has no bracketed argument, matches nothing here and returns
		/// EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations459(Type serviceType)
		{
			if(serviceType.FullName == "Common.Domain.AlgoModel.IAlgoNameFilter")
			{
				return CreateRegistrations(typeof(Common.Domain.AlgoModel.AlgoNameFilter), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Domain.AlgoModel.IAlgoNameFilter)}	);
			}
			// The key for a closed generic is its FullName, which spells out each type argument
			// with its assembly name, version, culture and public key token. This branch matches
			// only while the argument's assembly has exactly that identity. If that assembly's
			// version changes, the string stops matching and the lookup falls through to
			// EmptyArray with no compile error.
			if(serviceType.FullName == "Mobile.Domain.Context.IContext`1[[Common.Domain.Trading.Positions.IPosition, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// PositionContext is served under both IPositionContext and IContext<IPosition>,
				// but only the IContext<IPosition> name is a key in this method. A request for
				// IPositionContext is not matched by this branch.
				return CreateRegistrations(typeof(Mobile.Domain.Context.PositionContext), Core.Container.Attributes.InstanceKind.PerLifetimeScope, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.Domain.Context.IPositionContext), typeof(Mobile.Domain.Context.IContext<Common.Domain.Trading.Positions.IPosition>)}	);
			}
			// Same assembly-identity dependence as the position context key above, here for the
			// ISymbol argument.
			if(serviceType.FullName == "Mobile.Domain.Context.IContext`1[[Common.Domain.Symbols.ISymbol, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// As in the position entry, ISymbolContext comes first in the array and
				// IContext<ISymbol> second. The lookup key is only the generic form, and both
				// context entries are PerLifetimeScope with Owned.ByContainer.
				return CreateRegistrations(typeof(Mobile.Domain.Context.SymbolContext), Core.Container.Attributes.InstanceKind.PerLifetimeScope, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.Domain.Context.ISymbolContext), typeof(Mobile.Domain.Context.IContext<Common.Domain.Symbols.ISymbol>)}	);
			}
			// This is reached only when the request is neither IAlgoNameFilter nor one of the two
			// closed IContext names, so up to three comparisons have already failed.
			if(serviceType.FullName == "Mobile.Infrastructure.Translators.ICopyAvailableFundsTranslator")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Translators.CopyAvailableFundsTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.Infrastructure.Translators.ICopyAvailableFundsTranslator)}	);
			}
			return EmptyArray;
		}

		/// <summary>
		/// There are nine keys: six interfaces and three concrete view model classes. A concrete
		/// key matches only a request for that exact class, even where the entry also serves an
		/// interface.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations460(Type serviceType)
		{
			if(serviceType.FullName == "Common.Infrastructure.Server.Translators.IServerSessionIdProvider")
			{
				// The session id provider and its interface share the Server.Translators
				// namespace. It is Single and served only under the interface.
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.ServerSessionIdProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Infrastructure.Server.Translators.IServerSessionIdProvider)}	);
			}
			if(serviceType.FullName == "Common.Infrastructure.Server.ChartSource.FrequencyLimit.IGetRangeBarsRetryIntervalProvider")
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.FrequencyLimit.GetRangeBarsRetryIntervalProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Infrastructure.Server.ChartSource.FrequencyLimit.IGetRangeBarsRetryIntervalProvider)}	);
			}
			if(serviceType.FullName == "Common.Domain.Repositories.Deals.IDealRequestStartTimeProvider")
			{
				// A Mobile implementation backs a Common.Domain interface, so callers of the
				// Common-side service get mobile behaviour through this entry.
				return CreateRegistrations(typeof(Mobile.Domain.Repositories.MobileDealRequestStartTimeProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Domain.Repositories.Deals.IDealRequestStartTimeProvider)}	);
			}
			// The interface is under Mobile.Domain.Tutorial and the implementation under
			// Mobile.Infrastructure.Tutorial. Only the Domain-side name is the lookup key.
			if(serviceType.FullName == "Mobile.Domain.Tutorial.IDemoAccountForTutorialValueSource")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.DemoAccountForTutorialValueSource), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.Domain.Tutorial.IDemoAccountForTutorialValueSource)}	);
			}
			// The collection is PerDependency with Owned.Externally and served only as
			// IChartPositionCollection. The concrete ChartPositionCollection is not in the array.
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.IChartPositionCollection")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.ChartPositionCollection), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Chart.Trades.Positions.IChartPositionCollection)}	);
			}
			// The key is the concrete view model, yet the entry also serves
			// ITransactionsTabViewModel. A request made by the interface name is not matched by
			// this branch.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Transactions.TransactionsTabViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Transactions.TransactionsTabViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Apps.TradeApp.Transactions.ITransactionsTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Transactions.TransactionsTabViewModel)}	);
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize.ISizeViewModelWithDescription")
			{
				// SizeViewModelWithDescription is served only through
				// ISizeViewModelWithDescription, unlike the transactions tab entry above, which
				// lists both the interface and the class.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize.SizeViewModelWithDescription), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize.ISizeViewModelWithDescription)}	);
			}
			// The key, the implementation and the sole served type are all the same concrete
			// EmailStatementsViewModel, so this entry has no interface form at all.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.EmailStatementsViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.EmailStatementsViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.EmailStatementsViewModel)}	);
			}
			// As with the transactions tab, the key is the concrete class while
			// IFollowerDetailsViewModel is listed as a further served type.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.Details.FollowerDetailsViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.Details.FollowerDetailsViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Apps.CopyApp.Followers.Details.IFollowerDetailsViewModel), typeof(Mobile.ViewModels.Apps.CopyApp.Followers.Details.FollowerDetailsViewModel)}	);
			}
			return EmptyArray;
		}

		/// <summary>
		/// There are three keys of three kinds: a Core.Framework interface, a concrete CId view
		/// model and a Mobile.ViewModels factory interface.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations461(Type serviceType)
		{
			if(serviceType.FullName == "Core.Framework.Extension.Application.IDevFailService")
			{
				// The interface is declared under Core.Framework but implemented in Common.Domain.
				// A rename on either side must also be applied to the key string.
				return CreateRegistrations(typeof(Common.Domain.Application.DevFailService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Core.Framework.Extension.Application.IDevFailService)}	);
			}
			// This is a concrete-class key, PerDependency with Owned.Externally, and it is served
			// only under CIdCreateAccountViewModel itself.
			if(serviceType.FullName == "Mobile.ViewModels.CId.CIdCreateAccountViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.CId.CIdCreateAccountViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.CId.CIdCreateAccountViewModel)}	);
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.ISymbolOverviewMainCardViewModelFactory")
			{
				// The main card factory is Single and keyed by interface. It shares the
				// SymbolOverview.MainTab.Cards path with the market depth card key in
				// GetRegistrations457, but sits one level deeper under Main, so the two keys never
				// collide.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.SymbolOverviewMainCardViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.ISymbolOverviewMainCardViewModelFactory)}	);
			}
			return EmptyArray;
		}

		/// <summary>
		/// There are three keys. The tutorial state service is the only PerDependency one, placed
		/// between two Single entries.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations462(Type serviceType)
		{
			if(serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.ICopyingManagementEventSource")
			{
				return CreateRegistrations(typeof(Mobile.Domain.Copy.Followers.CopyingManagement.CopyingManagementEventSource), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.Domain.Copy.Followers.CopyingManagement.ICopyingManagementEventSource)}	);
			}
			// The interface sits under Mobile.Domain.Tutorial.StateMachine, while
			// WaitingForFirstSymbolService sits under Mobile.Infrastructure with the same
			// sub-path. The key follows the Domain side.
			if(serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols.IWaitingForFirstSymbolService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ListOfSymbols.WaitingForFirstSymbolService), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols.IWaitingForFirstSymbolService)}	);
			}
			// The Single factory and its interface share the Validation.Price namespace. A request
			// for the concrete TakeProfitPriceLimitValueSourceFactory matches no branch here.
			if(serviceType.FullName == "Mobile.ViewModels.Controls.Protections.Validation.Price.ITakeProfitPriceLimitValueSourceFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Protections.Validation.Price.TakeProfitPriceLimitValueSourceFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.ViewModels.Controls.Protections.Validation.Price.ITakeProfitPriceLimitValueSourceFactory)}	);
			}
			return EmptyArray;
		}

		/// <summary>
		/// Five keys mix all three lifetime pairings: three Single entries, one PerLifetimeScope
		/// and one PerDependency.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations463(Type serviceType)
		{
			if(serviceType.FullName == "Common.Domain.Application.Ready.ISystemReadyMonitor")
			{
				// SystemReadyMonitor is Single and is also served under its concrete type. A
				// request under either type name uses the same Single registration.
				return CreateRegistrations(typeof(Common.Infrastructure.Connection.SystemReadyMonitor), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Domain.Application.Ready.ISystemReadyMonitor), typeof(Common.Infrastructure.Connection.SystemReadyMonitor)}	);
			}
			if(serviceType.FullName == "Mobile.Domain.Account.ICreateAccountSettingsFactory")
			{
				// The settings factory and its interface share the Mobile.Domain.Account
				// namespace. It is Single and served only under the interface.
				return CreateRegistrations(typeof(Mobile.Domain.Account.CreateAccountSettingsFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.Domain.Account.ICreateAccountSettingsFactory)}	);
			}
			// A Common.Infrastructure.Targets interface is backed here by
			// MobileTradingCentralAvailabilityService from Mobile.Infrastructure.Targets. Only the
			// Common-side interface name is the key.
			if(serviceType.FullName == "Common.Infrastructure.Targets.ITradingCentralAvailabilityService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Targets.MobileTradingCentralAvailabilityService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Infrastructure.Targets.ITradingCentralAvailabilityService)}	);
			}
			if(serviceType.FullName == "Mobile.ViewModels.Symbols.IThreadSafeSymbolQuotesViewModelFactory")
			{
				// This PerLifetimeScope entry also lists IMobileSymbolQuotesViewModelFactory as a served
				// interface, so both factory interfaces are bound to one registration. Only the
				// thread-safe interface name is a key here.
				return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.ThreadSafeSymbolQuotesViewModelFactory), Core.Container.Attributes.InstanceKind.PerLifetimeScope, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.ViewModels.Symbols.IThreadSafeSymbolQuotesViewModelFactory), typeof(Mobile.ViewModels.Symbols.IMobileSymbolQuotesViewModelFactory)}	);
			}
			// The key is the interface, and the concrete tabbed view model is listed as a second
			// served type.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.IStrategyProviderDetailsTabbedViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderDetailsTabbedViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.IStrategyProviderDetailsTabbedViewModel), typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderDetailsTabbedViewModel)}	);
			}
			return EmptyArray;
		}

		/// <summary>
		/// Only two keys are tested, both PerDependency. Any other request costs two comparisons
		/// before EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations464(Type serviceType)
		{
			// StartTutorialState comes from Mobile.Infrastructure, but the key and the only served
			// type are the Mobile.Domain interface.
			if(serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IStartTutorialState")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.StartTutorialState), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IStartTutorialState)}	);
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Autochartists.IImageViewModel")
			{
				// ImageViewModel is served only as IImageViewModel. A request for the concrete
				// class falls through to EmptyArray.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Autochartists.ImageViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Apps.TradeApp.Autochartists.IImageViewModel)}	);
			}
			return EmptyArray;
		}

		/// <summary>
		/// This method has ten keys, four of them closed IAsyncWrapper generics. A request for the
		/// last key, IFollowersToolbarMenuItemViewModel, is compared against all ten strings before
		/// it matches.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations465(Type serviceType)
		{
			if(serviceType.FullName == "Common.Domain.Localization.ILanguageRepository")
			{
				// The language repository is a Single entry keyed by its
				// Common.Domain.Localization interface and served only under it.
				return CreateRegistrations(typeof(Common.Domain.Localization.LanguageRepository), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Common.Domain.Localization.ILanguageRepository)}	);
			}
			if(serviceType.FullName == "Mobile.Domain.Tutorial.ISymbolForTutorialFromConfigurationProvider")
			{
				// The interface is in Mobile.Domain.Tutorial and the implementation in
				// Mobile.Infrastructure.Tutorial. It is Single and served only as the interface.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.SymbolForTutorialFromConfigurationProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.Domain.Tutorial.ISymbolForTutorialFromConfigurationProvider)}	);
			}
			if(serviceType.FullName == "Mobile.Infrastructure.Pushes.Messages.Notifications.IPushNotificationService")
			{
				// PushNotificationService is also registered as an IPushListener. Dropping that
				// type from the array removes it from the listeners this entry provides.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Pushes.Messages.Notifications.PushNotificationService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.Infrastructure.Pushes.Messages.Notifications.IPushNotificationService), typeof(Mobile.Infrastructure.Pushes.Messages.IPushListener)}	);
			}
			if(serviceType.FullName == "Mobile.ViewModels.Services.IOnTradingAccountDisableDisconnectionService")
			{
				// The disconnection service is Single, and the key, implementation and interface
				// all share the Mobile.ViewModels.Services namespace.
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.OnTradingAccountDisableDisconnectionService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.ViewModels.Services.IOnTradingAccountDisableDisconnectionService)}	);
			}
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Context.ViewPort.IViewPortController")
			{
				// ViewPortController is PerDependency with Owned.Externally and served only as
				// IViewPortController.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Context.ViewPort.ViewPortController), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Chart.Context.ViewPort.IViewPortController)}	);
			}
			// The four IAsyncWrapper keys embed the Mobile.ViewModels assembly identity of their
			// type argument, so one version change to that assembly breaks all four matches at
			// once. Each wrapper view model is served only as its closed IAsyncWrapper<T>, not as
			// T itself.
			if(serviceType.FullName == "Mobile.ViewModels.IAsyncWrapper`1[[Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop.INewStopPendingOrderTabViewModel, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// The Stop, StopLimit and Limit keys differ only in the namespace segment and
				// interface name inside the brackets. A request for one therefore never matches
				// another's branch, whatever order they appear in.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop.NewStopPendingOrderTabWrapperViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.IAsyncWrapper<Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop.INewStopPendingOrderTabViewModel>)}	);
			}
			if(serviceType.FullName == "Mobile.ViewModels.IAsyncWrapper`1[[Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.INewStopLimitPendingOrderTabViewModel, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// StopLimit is tested after Stop. The two strings already differ inside the
				// bracketed argument, so the earlier Stop key cannot shadow this one even though
				// both begin with the same IAsyncWrapper prefix.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.NewStopLimitPendingOrderTabWrapperViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.IAsyncWrapper<Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.INewStopLimitPendingOrderTabViewModel>)}	);
			}
			if(serviceType.FullName == "Mobile.ViewModels.IAsyncWrapper`1[[Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit.INewLimitPendingOrderTabViewModel, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// The Limit wrapper is PerDependency with Owned.Externally, like the other three
				// wrappers. The wrapper class, not the tab view model, is what gets registered.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit.NewLimitPendingOrderTabWrapperViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.IAsyncWrapper<Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit.INewLimitPendingOrderTabViewModel>)}	);
			}
			// The market-order wrapper follows the same closed-generic key rule as the
			// pending-order wrappers above.
			if(serviceType.FullName == "Mobile.ViewModels.IAsyncWrapper`1[[Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.INewMarketOrderTabViewModel, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.NewMarketOrderTabWrapperViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.IAsyncWrapper<Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.INewMarketOrderTabViewModel>)}	);
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IFollowersToolbarMenuItemViewModel")
			{
				// This PerDependency entry is keyed by interface. Its implementation shares the
				// EmailStatements namespace with the concrete EmailStatementsViewModel key in
				// GetRegistrations460.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.FollowersToolbarMenuItemViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IFollowersToolbarMenuItemViewModel)}	);
			}
			return EmptyArray;
		}

		/// <summary>
		/// There are five keys, two of them PerLifetimeScope, the same count as in
		/// GetRegistrations459. The rest are one Single and two PerDependency entries.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations466(Type serviceType)
		{
			if(serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.Followers.Statistic.IFollowerStatisticLoader")
			{
				// The statistic loader is Single, and its interface and implementation share the
				// Followers.Statistic namespace under Mobile.Infrastructure.Repositories.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.Followers.Statistic.FollowerStatisticLoader), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.Infrastructure.Repositories.Copy.Followers.Statistic.IFollowerStatisticLoader)}	);
			}
			if(serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.PredefinedSizes.IPredefinedSizesSourceFactory")
			{
				// One of the few PerLifetimeScope entries. Like the others it uses
				// Owned.ByContainer.
				return CreateRegistrations(typeof(Mobile.ViewModels.Controls.SizeControl.PredefinedSizes.PredefinedSizesSourceFactory), Core.Container.Attributes.InstanceKind.PerLifetimeScope, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.ViewModels.Controls.SizeControl.PredefinedSizes.IPredefinedSizesSourceFactory)}	);
			}
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Colors.IChartThemeForUIThreadProvider")
			{
				// The theme provider is PerDependency with Owned.Externally and served only as
				// IChartThemeForUIThreadProvider.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Colors.ChartThemeForUIThreadProvider), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Chart.Colors.IChartThemeForUIThreadProvider)}	);
			}
			// The key is the interface, and the concrete SymbolOverviewViewModel is listed as a
			// second served type of the same PerDependency entry.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new System.Type[] {typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModel)}	);
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionProtectTabViewModel")
			{
				// This entry is PerLifetimeScope with Owned.ByContainer and served only as
				// IModifyPositionProtectTabViewModel. The concrete tab view model is not in the
				// array, so a request for it matches nothing here.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.ModifyPositionProtectTabViewModel), Core.Container.Attributes.InstanceKind.PerLifetimeScope, Core.Container.Build.Owned.ByContainer, new System.Type[] {typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionProtectTabViewModel)}	);
			}
			return EmptyArray;
		}
		#endregion
	}
}
