/*
 * Declares the mementoes that must load ahead of all others, in the order listed, and answers
 * whether a type belongs to that set. MementoesByPriority keeps the order the loading queue
 * follows. The hash set built from it gives constant-time membership checks, which the queue uses
 * to skip these types when it appends the remaining mementoes.
 */
using Common.Domain.Connection;
using Common.Infrastructure.Server.CId;
using Common.Infrastructure.Server.Connection.CId.Alerts;
using Common.Infrastructure.Server.Connection.CId.Authentication;
using Common.Infrastructure.Server.Connection.CId.Watchlist;
using Common.Infrastructure.Server.PersistingMechanism.Users;
using Core.Container.Attributes;
using Mobile.Domain.Time;
using Mobile.Domain.Watchlist;
using Mobile.Infrastructure.Chart;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Partner;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Persistence;
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    [Export(InstanceKind.Single, typeof(IMementoesLoadingPriority))]
    public class MementoesLoadingPriority : IMementoesLoadingPriority
    {
        private readonly HashSet<Type> _priorityMementoesHashSet;

        /// <summary>
        /// Each type here must also be registered in MementoesIdentityMap, because the loading
        /// queue resolves its identity with GetMementoIdentity, which throws for unknown types. A
        /// type listed twice would be enqueued twice, while the hash set would hold it once.
        /// </summary>
        public IEnumerable<Type> MementoesByPriority { get; } = new[] {
            typeof(CIdLoginMemento),
            typeof(LastShownAppMemento),
            typeof(CleanupFileCachesMemento),
            typeof(CloudParametersMemento),
            typeof(FavoriteChartFramePeriodsPerPellaroMemento),
            typeof(HubConnectionConfigurationMemento),
            typeof(StatusPanelMemento),
            typeof(WatchlistSymbolsRootMemento),
            typeof(LastSelectedWatchlistMemento),
            typeof(AssetsSettingsMemento),
            typeof(LastLoggedInUserInformationMemento),
            typeof(BalanceLineStateMemento),
            typeof(NewOrdersStakePersistenceServiceMemento),
            typeof(CIdMarginCallValuesMemento),
            typeof(ReferralParametersMemento),
            typeof(IntroductionBrokerRequestMemento),
        };
        
        public MementoesLoadingPriority()
        {
            // The property initializer runs before the constructor body, so MementoesByPriority is
            // already populated here.
            _priorityMementoesHashSet = new HashSet<Type>(MementoesByPriority);
        }
        
        public bool IsPriorityMemento(Type type)
        {
            return _priorityMementoesHashSet.Contains(type);
        }
    }
}
