/*
 * Maps a requested service type to the component registrations that satisfy it, with one lookup
 * method per numbered group. Each method compares the type's FullName against string literals in
 * an if/else chain. On the first match it calls CreateRegistrations with the implementation type,
 * its instance kind, its ownership and the array of service types the implementation is exposed
 * as. A type that matches nothing yields EmptyArray, and the methods keep no state of their own,
 * so they can be called in any order. Several implementations answer more than one key, or list
 * more service types than the key that selects them.
 */
using System;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations
    {
        /// <summary>
        /// Matching is ordinal, exact string equality on FullName, so every character of a key must
        /// agree, including the assembly details inside generic names. A null serviceType throws
        /// NullReferenceException on the first FullName read. A type whose FullName is null, such
        /// as a generic type parameter, matches no branch and falls through to EmptyArray.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations285(Type serviceType)
        {
            // Non-generic keys hold only namespace and type name. A type with this exact name from
            // any assembly would therefore match, because FullName carries no assembly identity
            // for non-generic types.
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Factories.ISymbolInfoProvidersFactory")
            {
                // This entry exposes the factory only under its interface.
                // SymbolPositionsTabViewModel further down also lists its concrete class, which
                // shows that a class is only included when it is named in the array.
                return CreateRegistrations(typeof(Common.ViewModels.SymbolInfo.Providers.Factories.SymbolInfoProvidersFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.ViewModels.SymbolInfo.Providers.Factories.ISymbolInfoProvidersFactory)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ITranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoDepthSnapshotEntry, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.PriceSnapshot.DepthSnapshotEntry, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // For a closed generic type, FullName writes the arity marker `2 and then each
                // type argument as an assembly-qualified name in double brackets. That embeds the
                // assembly name Client with its version, culture and public key token. If that
                // assembly's identity changes, FullName changes and this branch stops matching.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.CommonDepthSnapshotEntryTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.Server.Common.ProtoDepthSnapshotEntry, Common.Domain.PriceSnapshot.DepthSnapshotEntry>)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ITranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoDealOffset, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Deals.IOffset, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // OffsetTranslator is selected here only by its ITranslator key. Its registration
                // also carries IProtoDomainOneWayTranslator for the same type pair. A request for
                // that one-way interface does not match any branch of this method.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.OffsetTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Server.Translators.IProtoDomainOneWayTranslator<Core.Connection.Protobuf.Server.Common.ProtoDealOffset, Common.Domain.Deals.IOffset>),
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.Server.Common.ProtoDealOffset, Common.Domain.Deals.IOffset>)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ITranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoSwapCalculationRecord, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.NewPositions.ISwapCalculationRecord, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // This entry follows the same pattern as the translator above, with one service
                // type that is identical to the key. Matching ProtoSwapCalculationRecord to
                // ISwapCalculationRecord depends on both type arguments, in this order.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.SwapCalculationRecordTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.Server.Common.ProtoSwapCalculationRecord, Common.Domain.NewPositions.ISwapCalculationRecord>)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ITranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Symbols.ISymbolCategory, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // SymbolCategoryTranslator is found through its ITranslator key but is registered
                // under five service types. These include a domain-to-proto interface from the
                // Common.Infrastructure namespace rather than Server.Translators. If its
                // interfaces change, the array must be edited by hand, because nothing here is
                // derived from the class itself.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.SymbolCategoryTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Server.Translators.ISymbolCategoryTranslator),
                        typeof(Common.Infrastructure.Server.Translators.IProtoDomainTranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>),
                        typeof(Common.Infrastructure.IDomainToProtoTranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>),
                        typeof(Common.Infrastructure.Server.Translators.IProtoDomainOneWayTranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>),
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ITranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoDepositWithdraw, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Trade.ITransaction, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // This entry translates ProtoDepositWithdraw into ITransaction. The element types
                // differ in name, so the key has to be read from the generic arguments and not
                // from the translator's name.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.TransactionTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.Server.Common.ProtoDepositWithdraw, Common.Domain.Trade.ITransaction>)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ITranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoBonusDepositWithdraw, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Bonuses.IBonusTransaction, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // Throughout this file, Owned.Externally appears only together with PerDependency,
                // and Owned.ByContainer only with Single or PerLifetimeScope. Keep that pairing
                // when adding or editing entries.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Bonuses.BonusTransactionTranslator), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.Server.Common.ProtoBonusDepositWithdraw, Common.Domain.Bonuses.IBonusTransaction>)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ITranslator`2[[Core.Connection.Protobuf.CId.Messages.ProtoHubCloudCreateRes, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.CId.Watchlist.HubCloudObjectVersion, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // HubCloudCrudTranslator appears under two keys, this create-response key and the
                // update-response key below, and both pass identical arguments. Whichever of the
                // two is requested, the same implementation, kind, ownership and three-service
                // list are described, so an edit to one branch needs the same edit in the other.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Translators.HubCloudCrudTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Server.Connection.CId.Translators.IHubCloudCrudTranslator),
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.CId.Messages.ProtoHubCloudCreateRes, Common.Domain.CId.Watchlist.HubCloudObjectVersion>),
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.CId.Messages.ProtoHubCloudUpdateRes, Common.Domain.CId.Watchlist.HubCloudObjectVersion>)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ITranslator`2[[Core.Connection.Protobuf.CId.Messages.ProtoHubCloudUpdateRes, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.CId.Watchlist.HubCloudObjectVersion, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // This is the update-response twin of the branch above. Its argument list must
                // stay identical to the create-response branch, so that both keys describe one
                // HubCloudCrudTranslator registration.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Translators.HubCloudCrudTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Server.Connection.CId.Translators.IHubCloudCrudTranslator),
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.CId.Messages.ProtoHubCloudCreateRes, Common.Domain.CId.Watchlist.HubCloudObjectVersion>),
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.CId.Messages.ProtoHubCloudUpdateRes, Common.Domain.CId.Watchlist.HubCloudObjectVersion>)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ITranslator`2[[Core.Connection.Protobuf.CId.Messages.ProtoHubCloudGetAllRes, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[System.Collections.Generic.IList`1[[Common.Domain.CId.Watchlist.HubCloudWatchlist, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]], System.Private.CoreLib, Version=10.0.0.0, Culture=neutral, PublicKeyToken=7cec85d7bea7798e]]")
            {
                // The result type is itself a closed generic, IList`1 over HubCloudWatchlist. It
                // is qualified with System.Private.CoreLib and that library's version and token,
                // so the key also depends on the runtime's core library identity. A runtime
                // reporting a different CoreLib version would produce a FullName that no longer
                // equals this literal.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Translators.WatchlistResponseToDomainTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistResponseToDomainTranslator),
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.CId.Messages.ProtoHubCloudGetAllRes, System.Collections.Generic.IList<Common.Domain.CId.Watchlist.HubCloudWatchlist>>)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ITranslator`2[[Core.Connection.Protobuf.CId.Messages.ProtoHubCloudSearchRes, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[System.Collections.Generic.IList`1[[Common.Domain.CId.Watchlist.HubCloudWatchlistOrder, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]], System.Private.CoreLib, Version=10.0.0.0, Culture=neutral, PublicKeyToken=7cec85d7bea7798e]]")
            {
                // ProtoHubCloudSearchRes is the source type in this branch and the next. The two
                // keys differ only in the IList element type: HubCloudWatchlistOrder here selects
                // WatchlistSearchOrderResponseToDomainTranslator.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Translators.WatchlistSearchOrderResponseToDomainTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistSearchOrderResponseToDomainTranslator),
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.CId.Messages.ProtoHubCloudSearchRes, System.Collections.Generic.IList<Common.Domain.CId.Watchlist.HubCloudWatchlistOrder>>)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ITranslator`2[[Core.Connection.Protobuf.CId.Messages.ProtoHubCloudSearchRes, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[System.Collections.Generic.IList`1[[Common.Domain.CId.Watchlist.HubCloudWatchlist, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]], System.Private.CoreLib, Version=10.0.0.0, Culture=neutral, PublicKeyToken=7cec85d7bea7798e]]")
            {
                // With the same source type as the previous branch, the HubCloudWatchlist element
                // type selects WatchlistSearchResponseToDomainTranslator. The whole generic name
                // is compared, so the two search translators never collide.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Translators.WatchlistSearchResponseToDomainTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistSearchResponseToDomainTranslator),
                        typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.CId.Messages.ProtoHubCloudSearchRes, System.Collections.Generic.IList<Common.Domain.CId.Watchlist.HubCloudWatchlist>>)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Connection.Actions.IPartnerRequestPromise")
            {
                // The promise is PerDependency and externally owned, following the pairing rule
                // stated above. Its single service type is the key interface.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.Actions.PartnerRequestPromise), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Common.Infrastructure.Server.Connection.Actions.IPartnerRequestPromise)
                    });
            }
            else if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.ICopyOnDemandEventSubscriptionFactory")
            {
                // The subscription factory is Single and container-owned. It is exposed only under
                // the Mobile.Domain interface that selects it.
                return CreateRegistrations(typeof(Mobile.Domain.Copy.Followers.Account.CopyOnDemandEventSubscriptionFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.Domain.Copy.Followers.Account.ICopyOnDemandEventSubscriptionFactory)
                    });
            }
            else if (serviceType.FullName == "Mobile.Domain.Tutorial.ITutorialProgressBarValueService")
            {
                // The implementation lives in Mobile.Infrastructure.Tutorial while the key
                // interface is in Mobile.Domain.Tutorial. The key is always the interface name,
                // never the implementation's namespace.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.TutorialProgressBarValueService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.Domain.Tutorial.ITutorialProgressBarValueService)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Services.Dialogs.ColorPicker.Mode.IColorSelectionModePersistenceService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Dialogs.ColorPicker.Mode.ColorSelectionModePersistenceService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.ViewModels.Services.Dialogs.ColorPicker.Mode.IColorSelectionModePersistenceService)
                    });
            }
            else if (serviceType.FullName == "Common.Domain.Trading.Positions.Aggregation.IAggregatedPositionStateProvider")
            {
                // The key is the Common.Domain IAggregatedPositionStateProvider, but the
                // implementation is MobileAggregatedPositionModeService. Its registration lists
                // the mobile-specific interface first. Requesting
                // IMobileAggregatedPositionModeService does not hit this branch, even though that
                // interface is listed in the array.
                return CreateRegistrations(typeof(Mobile.ViewModels.Persistence.MobileAggregatedPositionModeService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.ViewModels.Persistence.IMobileAggregatedPositionModeService),
                        typeof(Common.Domain.Trading.Positions.Aggregation.IAggregatedPositionStateProvider)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Refer.IReferMenuItemViewModel")
            {
                // The menu item view model is PerDependency and externally owned, as the pairing
                // rule above requires.
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.Refer.ReferMenuItemViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Mobile.ViewModels.Navigation.Items.Refer.IReferMenuItemViewModel)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Navigation.Factory.IMenuItemsObservableCollectionFactory")
            {
                // The collection factory is Single and container-owned, with one service type
                // equal to its key.
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Factory.MenuItemsObservableCollectionFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.ViewModels.Navigation.Factory.IMenuItemsObservableCollectionFactory)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.SymbolPositionsTabViewModel")
            {
                // Unlike the other branches, this key is the concrete class name rather than an
                // interface. The service array lists both ISymbolPositionsTabViewModel and the
                // class itself, while only the class name is tested in this method.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.SymbolPositionsTabViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Mobile.ViewModels.Apps.TradeApp.Positions.ISymbolPositionsTabViewModel),
                        typeof(Mobile.ViewModels.Apps.TradeApp.Positions.SymbolPositionsTabViewModel)
                    });
            }
            // The method is reached only when no key matched, and it returns EmptyArray rather
            // than null.
            return EmptyArray;
        }

        /// <summary>
        /// All seven keys here are non-generic, and in each branch the single service type listed
        /// is the key interface itself. The same exact-FullName chain applies: the first match
        /// returns and nothing else is tested.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations286(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.Roi.IStrategyProviderRoiService")
            {
                // The ROI service is Single and container-owned, with the key interface as its
                // only service type.
                return CreateRegistrations(typeof(Mobile.Domain.Copy.StrategyProviders.Roi.StrategyProviderRoiService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.Domain.Copy.StrategyProviders.Roi.IStrategyProviderRoiService)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Blotter.Items.Target.IBlotterTargetSymbolAliasesToolbarItemViewModel")
            {
                // This toolbar item view model is PerDependency and externally owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Items.Target.BlotterTargetSymbolAliasesToolbarItemViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Mobile.ViewModels.Blotter.Items.Target.IBlotterTargetSymbolAliasesToolbarItemViewModel)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.ValueSources.IAppCollectionVisibleOnCurrentScreenValueSource")
            {
                // The value source is Single and container-owned, unlike the PerDependency value
                // sources elsewhere in this file such as IDailyChangeValueSource and
                // IRealizedPnLValueSource.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.ValueSources.AppCollectionVisibleOnCurrentScreenValueSource), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.ViewModels.Apps.ValueSources.IAppCollectionVisibleOnCurrentScreenValueSource)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.IAddSymbolsCommand")
            {
                // The command is PerDependency and externally owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.AddSymbolsCommand), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.IAddSymbolsCommand)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit.INewLimitPendingOrderTabViewModel")
            {
                // The pending-order tab view model is PerDependency and externally owned, like the
                // other tab view models in this file.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit.NewLimitPendingOrderTabViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit.INewLimitPendingOrderTabViewModel)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementDefaultAmountProvider")
            {
                // The default amount provider is Single and container-owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.FundsManagementDefaultAmountProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementDefaultAmountProvider)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IEmailStatementsGroupViewModelFactory")
            {
                // The email statements group factory is Single and container-owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.EmailStatementsGroupViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IEmailStatementsGroupViewModelFactory)
                    });
            }
            // This is the no-match fallback, and it returns the same EmptyArray as the other
            // methods.
            return EmptyArray;
        }

        /// <summary>
        /// This method holds three entries, and only the middle one uses a generic key.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations287(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Targets.ITargetLoader")
            {
                // The implementation lives in Common.Infrastructure.Server.Targets while the key
                // interface is in Common.Domain.Targets.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Targets.TargetLoader), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Domain.Targets.ITargetLoader)
                    });
            }
            else if (serviceType.FullName == "Common.Domain.Repositories.Collections.IRepositoryItemsEventsListener`1[[Common.Domain.Trading.Positions.IPosition, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // AggregatedPositionRepository is selected by its IRepositoryItemsEventsListener
                // of IPosition key, not by IAggregatedPositionRepository. The generic key embeds
                // the Client assembly identity in the same way as the translator keys.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.AggregatedPositionRepository), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Domain.Trading.Positions.Aggregation.IAggregatedPositionRepository),
                        typeof(Common.Domain.Repositories.Collections.IRepositoryItemsEventsListener<Common.Domain.Trading.Positions.IPosition>)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.TestTools.BugTemplate.IShareBugTemplateLinkCommand")
            {
                // The command is PerDependency and externally owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.BugTemplate.ShareBugTemplateLinkCommand), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Mobile.ViewModels.TestTools.BugTemplate.IShareBugTemplateLinkCommand)
                    });
            }
            // This is the no-match fallback.
            return EmptyArray;
        }

        /// <summary>
        /// Uses the same exact-FullName lookup as the methods above. It is the only method here
        /// that returns a PerLifetimeScope registration.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations288(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.PopupNotifications.IHangingPopupNotificationFactory")
            {
                // The factory is Single and container-owned. The key interface is in Common.Domain
                // while the implementation is in Common.ViewModels.
                return CreateRegistrations(typeof(Common.ViewModels.PopupNotifications.HangingPopupNotificationFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Domain.PopupNotifications.IHangingPopupNotificationFactory)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IAlertPricePropertyProvider")
            {
                // The property provider is Single and container-owned, with one service type equal
                // to its key.
                return CreateRegistrations(typeof(Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.AlertPricePropertyProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IAlertPricePropertyProvider)
                    });
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.Cache.IChartSourceFileCachePathProvider")
            {
                // The cache path provider is Single and container-owned.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.Cache.ChartSourceFileCachePathProvider), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Server.ChartSource.Cache.IChartSourceFileCachePathProvider)
                    });
            }
            else if (serviceType.FullName == "Mobile.Domain.Context.ISymbolContextFactoryPerLifetimeScope")
            {
                // This is the only PerLifetimeScope entry in this file, and it is paired with
                // Owned.ByContainer. Every other entry is Single or PerDependency.
                return CreateRegistrations(typeof(Mobile.Domain.Context.SymbolContextFactoryPerLifetimeScope), Core.Container.Attributes.InstanceKind.PerLifetimeScope, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.Domain.Context.ISymbolContextFactoryPerLifetimeScope)
                    });
            }
            else if (serviceType.FullName == "Mobile.Infrastructure.Translators.IStrategyProviderFollowersChartTranslator")
            {
                // The chart translator is keyed by its own non-generic interface, not by an
                // ITranslator generic key.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Translators.StrategyProviderFollowersChartTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.Infrastructure.Translators.IStrategyProviderFollowersChartTranslator)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Symbols.DailyChange.IDailyChangeValueSource")
            {
                // The implementation is named DailyChangeContextValueSource while the key is
                // IDailyChangeValueSource. It is PerDependency and externally owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.DailyChange.DailyChangeContextValueSource), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Mobile.ViewModels.Symbols.DailyChange.IDailyChangeValueSource)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details.IFormattedOrderSizeValueSourceFactory")
            {
                // This value source factory is Single and container-owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details.FormattedOrderSizeValueSourceFactory), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details.IFormattedOrderSizeValueSourceFactory)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.ISymbolInWatchlistsAdjustService")
            {
                // The adjust service is Single and container-owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.SymbolInWatchlistsAdjustService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.ISymbolInWatchlistsAdjustService)
                    });
            }
            // This is the no-match fallback.
            return EmptyArray;
        }

        /// <summary>
        /// This method holds five entries, all with non-generic keys.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations289(Type serviceType)
        {
            // The key is ICurrentCredentialsProvider, the second of five service types that
            // ServerConnectionManager is registered under. Requesting any of the other four does
            // not match this branch.
            if (serviceType.FullName == "Common.Domain.User.ICurrentCredentialsProvider")
            {
                // A Single, container-owned connection manager exposed under five service types,
                // covering connection management, credentials, communication, status and frontend
                // credentials.
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.Managers.ServerConnectionManager), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Connection.Managers.IServerConnectionManager),
                        typeof(Common.Domain.User.ICurrentCredentialsProvider),
                        typeof(Common.Domain.Connection.IServerCommunicator),
                        typeof(Common.Domain.Connection.IServerConnectionStatusProvider),
                        typeof(Common.Domain.Application.ICurrentFrontendCredentialsProvider)
                    });
            }
            else if (serviceType.FullName == "Mobile.Infrastructure.Services.IDelayService")
            {
                // The delay service is Single and container-owned, with its interface as the key.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.DelayService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.Infrastructure.Services.IDelayService)
                    });
            }
            else if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.ICopyingManagementRequestService")
            {
                // The key interface is in Mobile.Domain while the implementation is in
                // Mobile.Infrastructure.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.CopyingManagement.CopyingManagementRequestService), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Mobile.Domain.Copy.Followers.CopyingManagement.ICopyingManagementRequestService)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyPositionStopLossViewModel")
            {
                // The stop-loss view model is PerDependency and externally owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Protections.ModifyPositionStopLossViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Mobile.ViewModels.Controls.Protections.IModifyPositionStopLossViewModel)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.IRealizedPnLValueSource")
            {
                // This value source is PerDependency and externally owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.RealizedPnLValueSource), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Mobile.ViewModels.Apps.TradeApp.History.IRealizedPnLValueSource)
                    });
            }
            // This is the no-match fallback.
            return EmptyArray;
        }

        /// <summary>
        /// Uses the same exact-FullName lookup as the methods above. Two of its three entries are
        /// PerDependency and externally owned.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations290(Type serviceType)
        {
            // The key and its single service type are the same non-generic interface.
            if (serviceType.FullName == "Common.Infrastructure.Server.Partners.IntroducedTraders.IIntroducedTraderTranslator")
            {
                // The introduced trader translator is Single and container-owned.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Partners.IntroducedTraders.IntroducedTraderTranslator), Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer, new Type[]{
                        typeof(Common.Infrastructure.Server.Partners.IntroducedTraders.IIntroducedTraderTranslator)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit.ISymbolTakeProfitViewModelValidatorFactory")
            {
                // This factory is PerDependency and externally owned, while every other factory in
                // this file is Single and container-owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit.SymbolTakeProfitViewModelValidatorFactory), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit.ISymbolTakeProfitViewModelValidatorFactory)
                    });
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.INewsInfoViewModel")
            {
                // The news view model is PerDependency and externally owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.News.NewsInfoViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new Type[]{
                        typeof(Mobile.ViewModels.Apps.TradeApp.News.INewsInfoViewModel)
                    });
            }
            // This is the no-match fallback, returning EmptyArray as in every other method here.
            return EmptyArray;
        }
    }
}
