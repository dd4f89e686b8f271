/*
 * Registers this assembly's server-side services with the container builder, choosing for each
 * implementation a lifetime and the interfaces it is exposed as. Most entries are single instances
 * shared by all resolvers, while RepositoryItemsContainer and CIdLogoutPromise are per dependency,
 * so each resolution gets a new object. Some services are not constructed but read as a property
 * of another resolved service. Several troubleshooting state providers share one interface so they
 * can be resolved together as a set.
 */
using Common.Domain.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.GuiSettings;
using Common.Domain.Symbols;
using Common.Domain.Bonuses;
using Common.Domain.Trading.Orders;
using Common.Infrastructure.Server.Connection.CId.Authentication;
using Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises;
using Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.DefaultValues;
using Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.DefaultValues.Pelravex;
using Common.Infrastructure.Server.Connection.CId.Promises;
using Common.Infrastructure.Server.Deals;
using Common.Infrastructure.Server.GuiSettings;
using Common.Infrastructure.Server.GuiSettings.Infrastructure;
using Common.Infrastructure.Server.Repositories;
using Common.Infrastructure.Server.Repositories.Bonuses;
using Common.Infrastructure.Server.Repositories.Caching;
using Common.Infrastructure.Server.Repositories.Orders;
using Common.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources;
using Common.Infrastructure.Server.Repositories.Symbols.Troubleshooting;
using Common.Infrastructure.Server.Services;
using Common.Infrastructure.Server.Symbol.Symbol;
using Common.Infrastructure.Server.Symbol.Troubleshooting;
using Common.Infrastructure.Server.Symbol;
using Common.Infrastructure.Server.Troubleshooting;
using Core.Container;
using Core.Container.Build;
using Core.Container.Modules;
using Common.Domain.Trading.Positions;
using Common.Domain.Application;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;

namespace Common.Infrastructure.Server
{
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // The account info is not constructed here: it is taken from the resolved
            // TradingAccountInfoRepository's TradingAccountInfo property and kept as the single
            // instance.
            builder.RegisterSingleInstance<ITradingAccountInfo>(context => context.Resolve<TradingAccountInfoRepository>().TradingAccountInfo)
                .As<ITradingAccountInfo>();

            // Open generic registration: any closed IRepositoryItemsContainer<T> resolves to a new
            // RepositoryItemsContainer<T> per dependency. The generic registrations below map
            // their interfaces the same way, but as single instances.
            builder.RegisterInstancePerDependencyGeneric(typeof(RepositoryItemsContainer<>))
                .As(typeof(IRepositoryItemsContainer<>));
            builder.RegisterSingleInstanceGeneric(typeof(FileCacheServiceFactory<>))
                .As(typeof(IFileCacheServiceFactory<>));
            builder.RegisterSingleInstanceGeneric(typeof(PositionDetailsService<>))
                .As(typeof(IPositionDetailsService<>));

            builder.RegisterSingleInstanceGeneric(typeof(ServerRequestWithResultFactory<,>))
                .As(typeof(IServerRequestWithResultFactory<,>));

            // Like the account info, the KYC profile is read from its repository's property rather
            // than built.
            builder.RegisterSingleInstance<IKycProfile>(context => context.Resolve<IKycProfileRepository>().KycProfile)
                .As<IKycProfile>();
            builder.RegisterSingleInstance<CIdProtoAuthRequestsFactory, ICIdProtoAuthRequestsFactory>();
            builder.RegisterSingleInstance<CIdTokenAuthenticationResultFactory, ICIdTokenAuthenticationResultFactory>();
            builder.RegisterSingleInstance<CIdAuthCredentialsResetChecker, ICIdAuthCredentialsResetChecker>();
            builder.RegisterSingleInstance<CIdAuthenticationErrorTranslator, ICIdAuthenticationErrorTranslator>();
            builder.RegisterSingleInstance<PositionSpotValuesValueSourceFactory, IPositionSpotValuesValueSourceFactory>();
            builder.RegisterSingleInstance<DefaultKycProfileValuesProvider, IDefaultKycProfileValuesProvider>();
            // Each troubleshooting provider is also registered AsSelf, so it can be resolved by
            // its concrete type as well as through the shared ITroubleshootingServiceStateProvider
            // interface.
            builder.RegisterSingleInstance<SymbolStatesTroubleshootingProvider, ITroubleshootingServiceStateProvider>().AsSelf();
            builder.RegisterSingleInstance<LightSymbolRepositoryServiceStateProvider, ITroubleshootingServiceStateProvider>().AsSelf();
            builder.RegisterSingleInstance<SymbolRepositoryStateProvider, ITroubleshootingServiceStateProvider>().AsSelf();
            // The position provider is also exposed under its own interface, so the position
            // repository state can be resolved without going through the shared set.
            builder.RegisterSingleInstance<PositionRepositoryTroubleshootingStateProvider, IPositionRepositoryTroubleshootingStateProvider, ITroubleshootingServiceStateProvider>().AsSelf();
            // OrderRepository and PendingOrderRepository both register
            // IOrderRepositoryRealTimeEventsProvider, so that interface has two implementations.
            builder.RegisterSingleInstance<OrderRepository, IOrderRepository, IOrderRepositoryJournalEventsProvider, IOrderRepositoryRealTimeEventsProvider>();
            builder.RegisterSingleInstance<PendingOrderRepository, IPendingOrderRepository, IOrderRepositoryRealTimeEventsProvider, IFrontendRepository<IOrder>>();
            // Per dependency: every consumer of ICIdLogoutPromise gets its own promise object.
            builder.RegisterInstancePerDependency<CIdLogoutPromise, ICIdLogoutPromise>();
            builder.RegisterSingleInstance<ExpectedMarginCalculationService, IExpectedMarginCalculationService>();
            builder.RegisterSingleInstance<BonusTransactionReadyToLoadProvider, IDomainObjectsReadyToLoadProvider<IBonusTransaction>>();

            // GUI settings serialization and formatting pass ownership as Owned.ByContainer,
            // unlike the other entries here.
            builder.RegisterSingleInstance<GuiSettingsSerializationService>(ownership: Owned.ByContainer)
                .As<IGuiSettingsSerializationService>();
            builder.RegisterSingleInstanceGeneric(typeof(GuiSettingsFormatter<>), ownership: Owned.ByContainer)
                .As(typeof(IGuiSettingsFormatter<>));
        }
    }
}
