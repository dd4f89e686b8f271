/*
 * Exposes featured broker items, never null and with no null entries, plus a flag for whether
 * there are any.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Repositories.Collections;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services
{
    public interface IFeaturedBrokersRepository
    {
        bool HasItems { get; }

        [NotNull]
        [ItemNotNull]
        IRepositoryItems<MobileFeaturedBroker> Items { get; }
    }
}
