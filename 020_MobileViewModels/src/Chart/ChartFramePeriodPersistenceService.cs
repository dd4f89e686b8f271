/*
 * Stores the chart frame period for the current user through the per-user memento base class,
 * converting between memento and domain period on every read and write. It raises PeriodChanged
 * whenever the base reports that the current user's memento changed.
 */
using System;
using Common.Domain.ChartFrames;
using Common.Domain.Connection;
using Common.Infrastructure.Persistence.Initialization;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Chart
{
    [Export(InstanceKind.Single, typeof(IChartFramePeriodPersistenceService))]
    public class ChartFramePeriodPersistenceService : PerPellaroPersistenceServiceBase<MobileChartFramePeriodMemento>,
        IChartFramePeriodPersistenceService
    {
        public ChartFramePeriodPersistenceService(
            MobileChartFramePeriodPerPellaroMemento perPellaroMemento,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IMementoFactory mementoFactory)
            : base(perPellaroMemento, cIdMainConnectionStatusProvider, mementoFactory)
        {
        }

        public ChartFramePeriod Period
        {
            // Each read builds a new domain value from the memento; no period is cached here.
            get => MementoForCurrentUser.ToDomain();
            set => MementoForCurrentUser.UpdateFromDomain(value);
        }

        public event Action? PeriodChanged;

        protected override void OnMementoForCurrentUserChanged()
        {
            PeriodChanged.Raise();
        }
    }
}
