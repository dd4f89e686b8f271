/*
 * Holds the current partner, requested through RequestPartner, and signals changes through
 * Updated.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Partner;

namespace Common.Domain.Repositories
{
    public interface IPartnerRepository : IReadyStatusProvider
    {
        IPartner Partner { get; }

        void RequestPartner();

        event Action Updated;
    }
}
