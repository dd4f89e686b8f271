/*
 * Declares a strategy provider domain object with an id, name, status and details, and a settable
 * favorite flag with its own change event. It notifies updates, can take on another instance's
 * data through Update, and can be marked deleted.
 */
using System;
using Common.Domain;
using Common.Domain.Equality;
using Core.Framework.Extension.Connection;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProvider :
        INotifyUpdated,
        IDomainObjectWithId,
        IId
    {
        string Name { get; }
        bool IsFavorite { get; set; }
        event Action IsFavoriteChanged;

        StrategyProviderStatus Status { get; }
        IStrategyProviderDetails Details { get; }

        void Update(IStrategyProvider strategyProvider);
        void SetDeletedStatus();
    }
}
