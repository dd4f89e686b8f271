/*
 * Resolves a requested service Type to its component registrations for a compile-time container.
 * Each GetRegistrations method from 338 to 348 tests serviceType.FullName against its own set of
 * literal names in an if/else-if chain. On a match it returns CreateRegistrations called with the
 * implementation type, an InstanceKind, an Owned value and the service types that registration
 * lists. A name that no branch matches yields EmptyArray. The methods are static, do not call one
 * another and read no fields other than EmptyArray, so the order of calls does not matter. In this
 * file every Single entry and the one PerLifetimeScope entry pairs with Owned.ByContainer, and
 * every PerDependency entry pairs with Owned.Externally.
 */
using Core.Container.Attributes;
using Core.Container.Build;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : global::Core.Container.Registry.ICompileTimeRegistrations
	{
		/// <summary>
		/// Maps one requested service type to its registrations by comparing Type.FullName with
		/// literal names. The string == comparison is ordinal and case-sensitive. If an interface
		/// is renamed or moved, its name no longer matches and the request falls through to
		/// EmptyArray with no compile error, even though the compiler still checks the typeof(...)
		/// in the same branch. A null serviceType throws when FullName is read. A generic type
		/// parameter has a null FullName, so it matches nothing.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations338(System.Type serviceType)
		{
			// Each branch compares against a distinct name, so at most one can match and the order
			// of the branches does not change the result.
			if (serviceType.FullName == "Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticsProviderFactory")
			{
				// Each CreateRegistrations call takes the implementation type, how its instances
				// are shared, who disposes them, and every service type this one registration
				// serves.
				return CreateRegistrations(typeof(global::Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics.ServerTradeStatisticsProviderFactory), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticsProviderFactory)});
			}
			else if (serviceType.FullName == "Common.Domain.Bonuses.IBonusTransactionRepository")
			{
				// The repository is also listed as IFrontendRepository<IBonusTransaction>, but
				// this method matches only IBonusTransactionRepository. A request for the generic
				// interface gets EmptyArray here.
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Bonuses.BonusTransactionRepository), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Domain.Bonuses.IBonusTransactionRepository), typeof(global::Common.Domain.Repositories.IFrontendRepository<global::Common.Domain.Bonuses.IBonusTransaction>)});
			}
			else if (serviceType.FullName == "Mobile.Domain.AgreementConfirmation.IAgreementConfirmationRepository")
			{
				// The interface is in Mobile.Domain.AgreementConfirmation and the implementation
				// in Mobile.Infrastructure.AgreementConfirm. The key literal follows the
				// interface's namespace, not the class's. For example,
				// typeof(IAgreementConfirmationRepository).FullName is exactly this literal, so
				// that request returns here as a Single, container-owned registration.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.AgreementConfirm.AgreementConfirmationRepository), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.Domain.AgreementConfirmation.IAgreementConfirmationRepository)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartSymbolTradeSheetViewModelFactory")
			{
				// This is the fourth and last key in this method. Like the other factories in this
				// method, it is Single with Owned.ByContainer, and its service list names only the
				// matched interface.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartSymbolTradeSheetViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartSymbolTradeSheetViewModelFactory)});
			}

			// An unmatched type yields EmptyArray instead of a registration.
			return EmptyArray;
		}

		/// <summary>
		/// Looks up three names. The historical trade factory resolves as Single, while both
		/// trade-app order types resolve as PerDependency with Owned.Externally. A null serviceType
		/// throws on FullName here as well.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations339(System.Type serviceType)
		{
			// For a top-level non-generic type, FullName is the namespace joined to the type name
			// with a dot, which is exactly this literal. A request for IHistoricalTradeFactory
			// therefore returns from this branch and never reaches the two comparisons after it.
			if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Deals.IHistoricalTradeFactory")
			{
				// The interface and its implementation share the
				// Common.Infrastructure.Server.Repositories.Deals namespace. It is registered as
				// Single with Owned.ByContainer and lists one service.
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Deals.HistoricalTradeFactory), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Infrastructure.Server.Repositories.Deals.IHistoricalTradeFactory)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.IPendingOrderExpiryViewModel")
			{
				// The pending-order expiry view model is PerDependency with Owned.Externally, the
				// same pairing that every PerDependency entry in this file uses.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.PendingOrderExpiryViewModel), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.IPendingOrderExpiryViewModel)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.IVolumeValueSource")
			{
				// PerDependency creates one instance per resolve, and Owned.Externally means the
				// requester disposes it.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.VolumeValueSource), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.IVolumeValueSource)});
			}

			// This is reached for any FullName other than the three literals above. That includes
			// a name that differs from one of them only in letter case, and a null FullName.
			return EmptyArray;
		}

		/// <summary>
		/// Looks up three names, mixing a Common factory with two Mobile services. The buy/sell
		/// factory is PerDependency, while the confirmation service and the blotter item factory
		/// are Single.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations340(System.Type serviceType)
		{
			// Here FullName must equal the concrete class's own namespace-qualified name. For
			// example, requesting typeof(BuySellViewModelFactory) matches, but requesting its
			// interface type produces a different FullName and does not.
			if (serviceType.FullName == "Common.ViewModels.TradeWatch.Deals.BuySellViewModelFactory")
			{
				// The key here is the concrete BuySellViewModelFactory, not its interface. Both
				// are listed as served types, yet only the concrete name is matched in this
				// method. Unlike the other factories in this group, it is created per resolve and
				// owned by its requester.
				return CreateRegistrations(typeof(global::Common.ViewModels.TradeWatch.Deals.BuySellViewModelFactory), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Common.ViewModels.TradeWatch.Deals.BuySellViewModelFactory), typeof(global::Common.ViewModels.TradeWatch.Deals.IBuySellViewModelFactory)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Services.ITapTradeConfirmationService")
			{
				// The tap-trade confirmation service is matched by its interface name and resolves
				// as Single with Owned.ByContainer.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.TapTradeConfirmationService), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.ViewModels.Services.ITapTradeConfirmationService)});
			}
            else if (serviceType.FullName == "Mobile.ViewModels.Blotter.Items.IBlotterItemViewModelFactory")
            {
                // The blotter item factory matches only on the exact interface name. It is Single,
                // owned by the container, and lists just that interface.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Blotter.Items.BlotterItemViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Blotter.Items.IBlotterItemViewModelFactory) });
            }

			// Any unmatched name ends here, including a type whose FullName is null.
			return EmptyArray;
		}

		/// <summary>
		/// This is the longest chain in this file, with seven names. Four resolve as Single with
		/// Owned.ByContainer and three as PerDependency with Owned.Externally. Since every literal
		/// in the chain is distinct, at most one branch can return.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations341(System.Type serviceType)
		{
			// For example, a request for IPipsCalculationService matches on this first comparison,
			// so the remaining six comparisons are never evaluated for it.
			if (serviceType.FullName == "Common.Domain.Trade.Calculations.IPipsCalculationService")
			{
				// The implementation name differs from the interface name, so the pairing cannot
				// be derived from the names alone.
				return CreateRegistrations(typeof(global::Common.Domain.Trade.Calculations.PipsCalculationServiceImplementation), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Domain.Trade.Calculations.IPipsCalculationService)});
			}
			else if (serviceType.FullName == "Common.Connection.Connection.Factories.IConnectionFactory")
			{
				// The connection factory interface is served by PlainConnectionFactory. Switching
				// implementations means changing the typeof here, while the key string stays the
				// same.
				return CreateRegistrations(typeof(global::Common.Connection.Connection.Factories.PlainConnectionFactory), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Connection.Connection.Factories.IConnectionFactory)});
			}
			else if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Assets.IManagedDepositAssetProvider")
			{
				// The key is IManagedDepositAssetProvider. The same registration also serves
				// IDepositAssetProvider, but a request for that name is not matched in this
				// method.
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Assets.DepositAssetProvider), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Domain.Assets.DepositAsset.IDepositAssetProvider), typeof(global::Common.Infrastructure.Server.Repositories.Assets.IManagedDepositAssetProvider)});
			}
			else if (serviceType.FullName == "Mobile.Domain.CId.Configurations.ICIdUrlService")
			{
				// The CId URL service interface is in Mobile.Domain.CId.Configurations and the
				// implementation in Mobile.Infrastructure.CId. The key must use the interface's
				// namespace. It resolves as Single.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.CId.CIdUrlService), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.Domain.CId.Configurations.ICIdUrlService)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Settings.ISparkChartSettingsViewModel")
			{
				// The spark-chart settings view model is registered as PerDependency with
				// Owned.Externally, unlike the four Single services checked before it in this
				// method.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Settings.SparkChartSettingsViewModel), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Settings.ISparkChartSettingsViewModel)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.PredefinedSizes.IPredefinedSizesFactory")
			{
				// Unlike most factories here, this one is created per resolve and owned by its
				// requester.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.SizeControl.PredefinedSizes.PredefinedSizesFactory), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Controls.SizeControl.PredefinedSizes.IPredefinedSizesFactory)});
			}
			else if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.IStopLossTakeProfitPropertiesProvider")
			{
				// The interface lives under Common while the implementation is the Mobile
				// provider. It is created per resolve and owned by its requester.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.MobileStopLossTakeProfitPropertiesProvider), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Common.ViewModels.SymbolInfo.Providers.IStopLossTakeProfitPropertiesProvider)});
			}

			// This is reached when none of the seven names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Looks up eight names. It is one of two methods in this file whose chain includes a
		/// closed generic key; its other seven keys are plain namespace-qualified names.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations342(System.Type serviceType)
		{
			// The interface is under Core.Framework.Extension.Compression, while the
			// implementation is under the separate
			// Core.Framework.Extension.Implementation.Compression namespace.
			if (serviceType.FullName == "Core.Framework.Extension.Compression.IGZipCompressionService")
			{
				// Registered as Single with Owned.ByContainer, listing only
				// IGZipCompressionService.
				return CreateRegistrations(typeof(global::Core.Framework.Extension.Implementation.Compression.GZipCompressionService), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Core.Framework.Extension.Compression.IGZipCompressionService)});
			}
			else if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedRepository")
			{
				// The interface and the implementation share the
				// Common.Domain.Symbols.MarketDepth.Cached namespace. It resolves as Single and is
				// owned by the container.
				return CreateRegistrations(typeof(global::Common.Domain.Symbols.MarketDepth.Cached.MarketDepthCachedRepository), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedRepository)});
			}
			else if (serviceType.FullName == "Common.Domain.Repositories.IEntitiesMap`2[[Common.Domain.Symbols.IAssetClass, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[System.Int64, System.Private.CoreLib, Version=10.0.0.0, Culture=neutral, PublicKeyToken=7cec85d7bea7798e]]")
			{
				// This branch is reached only when FullName equals the closed generic name above.
				// For a constructed generic type, FullName embeds the assembly-qualified names of
				// its type arguments, including assembly version, culture and public key token. A
				// version change of Common.Domain or of the core library therefore makes that
				// literal stop matching. The adapter also serves IEntitiesContainer<IAssetClass>,
				// which is not matched here.
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Symbol.AssetClassRepositoryEntityContainerAdapter), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Infrastructure.IEntitiesContainer<global::Common.Domain.Symbols.IAssetClass>), typeof(global::Common.Domain.Repositories.IEntitiesMap<global::Common.Domain.Symbols.IAssetClass, long>)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.ValueSources.ISoftKeyboardIsVisibleValueSource")
			{
				// The soft-keyboard value source interface is in Mobile.ViewModels.ValueSources
				// and the class is in Mobile.Infrastructure.ValueSources. It resolves as Single
				// with Owned.ByContainer.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.ValueSources.SoftKeyboardIsVisibleValueSource), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.ViewModels.ValueSources.ISoftKeyboardIsVisibleValueSource)});
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.Analytic.ITutorialAnalyticDaemon")
			{
				// The tutorial analytic daemon interface and implementation share a namespace. It
				// is registered as Single with Owned.ByContainer.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.Daemons.Analytic.TutorialAnalyticDaemon), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.Infrastructure.Tutorial.Daemons.Analytic.ITutorialAnalyticDaemon)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.IRenderingModelInteractionStrategyProvider")
			{
				// The interaction-strategy provider is Single and owned by the container, and its
				// service list holds only the matched interface.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.NewDrawings.RenderingModelInteractionStrategyProvider), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.ViewModels.Chart.NewDrawings.IRenderingModelInteractionStrategyProvider)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.IUIThreadRenderingModelRepository")
			{
				// The rendering-model repository is created per resolve and owned by its
				// requester, while the interaction-strategy provider above is a single
				// instance.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.NewDrawings.UIThreadRenderingModelRepository), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Chart.NewDrawings.IUIThreadRenderingModelRepository)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewChartCardViewModel")
			{
				// The chart card view model is PerDependency with Owned.Externally, the same
				// pairing as the rendering-model repository checked just before it.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.SymbolOverviewChartCardViewModel), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewChartCardViewModel)});
			}

			// This is reached when none of the eight names matched. That includes an IEntitiesMap
			// closed over other type arguments, whose FullName differs from the generic literal
			// above.
			return EmptyArray;
		}

		/// <summary>
		/// Looks up five names. This method holds this file's only PerLifetimeScope entry, the
		/// entry-price context; the other four entries are Single.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations343(System.Type serviceType)
		{
			// The interface and the implementation share Common.Domain.Symbols.MarketDepth. It is
			// registered as Single with Owned.ByContainer.
			if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.IVwapCalculationService")
			{
				// The VWAP calculation service lists only its interface, so the key literal and
				// the service list name the same type.
				return CreateRegistrations(typeof(global::Common.Domain.Symbols.MarketDepth.VwapCalculationService), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Domain.Symbols.MarketDepth.IVwapCalculationService)});
			}
			else if (serviceType.FullName == "Common.Connection.Translators.IProtoTickBarTranslator")
			{
				// The tick-bar translator from Common.Connection.Translators resolves as Single
				// and is owned by the container.
				return CreateRegistrations(typeof(global::Common.Connection.Translators.ProtoTickBarTranslator), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Connection.Translators.IProtoTickBarTranslator)});
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IProtoLogFormatter")
			{
				// This matches IProtoLogFormatter under Mobile.Infrastructure.Blotter.Translators.
				// The IProtoDeserializer from the same namespace is matched in
				// GetRegistrations356, not here.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Blotter.Translators.ProtoLogFormatter), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.Infrastructure.Blotter.Translators.IProtoLogFormatter)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices.IEntryPriceContext")
			{
				// Like IVolumeValueSource, this context is PerLifetimeScope and disposed with
				// its lifetime scope.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices.EntryPriceContext), InstanceKind.PerLifetimeScope, Owned.ByContainer, new[] {typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices.IEntryPriceContext)});
			}
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.ILightSymbolViewModelFactory")
            {
                // The light symbol view model factory is Single with Owned.ByContainer and lists
                // only its interface.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.LightSymbolViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.ILightSymbolViewModelFactory) });
            }

			// Fallback for any name that none of the five branches matched.
			return EmptyArray;
		}

		/// <summary>
		/// Looks up six names. The first four resolve as Single with Owned.ByContainer and the last
		/// two as PerDependency with Owned.Externally.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations344(System.Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Connection.IMarketDataConnectionSpeedMonitor")
			{
				// One monitor registration serves both IMarketDataConnectionSpeedMonitor and
				// IConnectionSpeedPingThresholdManager. Only the first name is matched in this
				// method.
				return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.Ping.MarketDataConnectionSpeedMonitor), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Domain.Connection.IMarketDataConnectionSpeedMonitor), typeof(global::Common.Domain.Connection.IConnectionSpeedPingThresholdManager)});
			}
			else if (serviceType.FullName == "Common.Infrastructure.Server.Services.IFullApplicationNameProvider")
			{
				// The interface and the implementation share
				// Common.Infrastructure.Server.Services. It is Single and lists one service.
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Services.FullApplicationNameProvider), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Infrastructure.Server.Services.IFullApplicationNameProvider)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.TradeButtons.ITradeButtonEventSource")
			{
				// The trade-button event source is registered as Single with Owned.ByContainer and
				// has one listed service.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.Trade.TradeButtons.TradeButtonEventSource), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.ViewModels.Symbols.Trade.TradeButtons.ITradeButtonEventSource)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.QuickTrade.ISymbolQuickTradeViewModelFactory")
			{
				// The quick-trade factory is Single, like most factories in this file.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.Trade.QuickTrade.SymbolQuickTradeViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.ViewModels.Symbols.Trade.QuickTrade.ISymbolQuickTradeViewModelFactory)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Settings.AssetsSettings.IAssetClassSettingsViewModel")
			{
				// The asset-class settings view model is registered as PerDependency with
				// Owned.Externally.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Settings.AssetsSettings.AssetClassSettingsViewModel), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Settings.AssetsSettings.IAssetClassSettingsViewModel)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Commands.TestTools.ICrashTestWithTimeoutCommand")
			{
				// The crash-test command under Navigation.Items.Commands.TestTools is
				// PerDependency and externally owned. This branch returns whenever the name
				// matches, with no other condition.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Navigation.Items.Commands.TestTools.CrashTestWithTimeoutCommand), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Navigation.Items.Commands.TestTools.ICrashTestWithTimeoutCommand)});
			}
			// This is reached when none of the six names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Looks up five names. The first four are PerDependency with Owned.Externally, and only
		/// the trading-account validator is Single.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations345(System.Type serviceType)
		{
			// For example, a request for ISimpleShareLinkGenerationService matches on this first
			// comparison and returns without evaluating the other four.
			if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.SimpleShare.ISimpleShareLinkGenerationService")
			{
				// The link generation service is PerDependency with Owned.Externally, even though
				// it is named as a service rather than a view model.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.SimpleShare.SimpleShareLinkGenerationService), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.PartnerProgram.SimpleShare.ISimpleShareLinkGenerationService)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Main.Progress.IFullScreenProgressViewModel")
			{
				// The full-screen progress view model is registered as PerDependency with
				// Owned.Externally.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Main.Progress.FullScreenProgressViewModel), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Main.Progress.IFullScreenProgressViewModel)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.State.ISectionStateCalculator")
			{
				// This is the KYC section state calculator. It shares the
				// Mobile.ViewModels.Kyc.Sections.State namespace with the aggregated calculator
				// matched in GetRegistrations348.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.State.SectionStateCalculator), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Kyc.Sections.State.ISectionStateCalculator)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycProfileDocumentUploadFormViewModel")
			{
				// The KYC document upload form view model is PerDependency with Owned.Externally
				// and lists only its interface.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.KycProfileDocumentUploadFormViewModel), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycProfileDocumentUploadFormViewModel)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Accounts.ITradingAccountViewModelValidator")
			{
				// This is the only Single entry in this method.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Accounts.TradingAccountViewModelValidator), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.ViewModels.Accounts.ITradingAccountViewModelValidator)});
			}

			// Fallback when none of the five names matched.
			return EmptyArray;
		}

		/// <summary>
		/// This is the shortest method in this file, with two names: a Single value source and a
		/// PerDependency factory.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations346(System.Type serviceType)
		{
			// The literal is compared against the whole FullName, so a type with the same simple
			// name in another namespace does not match.
			if (serviceType.FullName == "Mobile.ViewModels.Login.Live.ICreateLiveAccountLeveragesValueSource")
			{
				// The leverages value source for live-account creation is Single with
				// Owned.ByContainer.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Login.Live.CreateLiveAccountLeveragesValueSource), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.ViewModels.Login.Live.ICreateLiveAccountLeveragesValueSource)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder.IMarketOrderTakeProfitViewModelFactory")
			{
				// The take-profit factory is PerDependency with Owned.Externally, unlike most
				// factories in this file, which are Single.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder.MarketOrderTakeProfitViewModelFactory), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder.IMarketOrderTakeProfitViewModelFactory)});
			}
			// This is reached when neither name matched.
			return EmptyArray;
		}

		/// <summary>
		/// Looks up eight names, one of them a closed generic key. Three entries are PerDependency
		/// with Owned.Externally and the other five are Single.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations347(System.Type serviceType)
		{
			// The interface is in Core.Framework.Extension.Tasks and the implementation is in the
			// Implementation.Tasks namespace.
			if (serviceType.FullName == "Core.Framework.Extension.Tasks.IBackgroundTaskExecutor")
			{
				// Each resolve gets its own executor, owned by its requester rather than shared.
				return CreateRegistrations(typeof(global::Core.Framework.Extension.Implementation.Tasks.BackgroundTaskExecutor), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Core.Framework.Extension.Tasks.IBackgroundTaskExecutor)});
			}
			else if (serviceType.FullName == "Common.Domain.ProfileManagement.IKycProfileManagementAppropriatenessTestService")
			{
				// The interface and the implementation share Common.Domain.ProfileManagement. It
				// resolves as Single.
				return CreateRegistrations(typeof(global::Common.Domain.ProfileManagement.KycProfileManagementAppropriatenessTestService), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Domain.ProfileManagement.IKycProfileManagementAppropriatenessTestService)});
			}
			else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IClosingDealOffsetTranslator")
			{
				// The closing-deal offset translator shares its namespace with its interface and
				// resolves as Single with Owned.ByContainer.
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Translators.ClosingDealOffsetTranslator), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Infrastructure.Server.Translators.IClosingDealOffsetTranslator)});
			}
			else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IPositionDetailsTranslator`1[[Common.Domain.Trading.Orders.IPositionDetails, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// The same generic-name rule applies as for IEntitiesMap: the key embeds the
				// Common.Domain assembly version. The translator is registered for both
				// IPositionDetailsTranslator<IPositionDetails> and
				// IAsyncTranslator<ProtoPositionDetailsRes, IPositionDetails>. The key must use the
				// interface's namespace.
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Translators.PositionDetailsTranslator), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Common.Infrastructure.Server.Translators.IPositionDetailsTranslator<global::Common.Domain.Trading.Orders.IPositionDetails>), typeof(global::Common.Infrastructure.Server.Translators.IAsyncTranslator<global::Core.Connection.Protobuf.Server.Common.ProtoPositionDetailsRes, global::Common.Domain.Trading.Orders.IPositionDetails>)});
			}
			else if (serviceType.FullName == "Mobile.Domain.Watchlist.ICurrentWatchlistRepository")
			{
				// The watchlist repository interface and class share Mobile.Domain.Watchlist. It
				// is registered as Single.
				return CreateRegistrations(typeof(global::Mobile.Domain.Watchlist.CurrentWatchlistRepository), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.Domain.Watchlist.ICurrentWatchlistRepository)});
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Translators.IStrategyProviderTimeWeightedRoiTranslator")
			{
				// This matches the translator interface in Mobile.Infrastructure.Translators. It
				// is Single and owned by the container.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Translators.StrategyProviderTimeWeightedRoiTranslator), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.Infrastructure.Translators.IStrategyProviderTimeWeightedRoiTranslator)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Main.BalanceLine.IBalanceLineWithChatViewModel")
			{
				// The balance-line-with-chat view model is PerDependency with Owned.Externally, as
				// is the watchlist item view model checked after it.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Main.BalanceLine.BalanceLineWithChatViewModel), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Main.BalanceLine.IBalanceLineWithChatViewModel)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IEditWatchlistSymbolItemViewModel")
			{
				// The edit-watchlist item view model lists only its interface and is owned
				// externally.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistSymbolItemViewModel), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Apps.TradeApp.Watchlist.IEditWatchlistSymbolItemViewModel)});
			}

			// This is reached when none of the eight names matched. That includes an
			// IPositionDetailsTranslator closed over a type other than IPositionDetails.
			return EmptyArray;
		}

		/// <summary>
		/// Looks up four names: two KYC section state calculators as PerDependency, and two further
		/// services as Single.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations348(System.Type serviceType)
		{
			// The onboarding-ribbon value source is PerDependency with Owned.Externally and lists
			// only the matched interface.
			if (serviceType.FullName == "Mobile.ViewModels.Main.FluidOnBoardingRibbon.IFluidOnBoardingRibbonStateWithTutorialSupportValueSource")
			{
				// The class and the interface share Mobile.ViewModels.Main.FluidOnBoardingRibbon,
				// so the key literal matches both namespaces.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingRibbonStateWithTutorialSupportValueSource), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Main.FluidOnBoardingRibbon.IFluidOnBoardingRibbonStateWithTutorialSupportValueSource)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.State.IAggregatedSectionStateCalculator")
			{
				// The aggregated calculator is registered with the same PerDependency and
				// Owned.Externally pairing as ISectionStateCalculator in GetRegistrations345.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.State.AggregatedSectionStateCalculator), InstanceKind.PerDependency, Owned.Externally, new[] {typeof(global::Mobile.ViewModels.Kyc.Sections.State.IAggregatedSectionStateCalculator)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.Persistence.IKycProfileDocumentCommandStorage")
			{
				// The document command storage is a single instance, while the KYC section state
				// calculators around it are created per resolve and owned by their requesters.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.Final.Persistence.KycProfileDocumentCommandStorage), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.ViewModels.Kyc.Sections.Final.Persistence.IKycProfileDocumentCommandStorage)});
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Blotter.Filter.IFilterGroupViewModelFactory")
			{
				// The filter group factory is Single and owned by the container, and its service
				// list holds only the matched interface.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Blotter.Filter.FilterGroupViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] {typeof(global::Mobile.ViewModels.Blotter.Filter.IFilterGroupViewModelFactory)});
			}

			// This is reached when none of the four names matched. Like every method in this file,
			// it falls back to EmptyArray.
			return EmptyArray;
		}
	}
}
