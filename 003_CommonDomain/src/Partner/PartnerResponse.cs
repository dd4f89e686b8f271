/*
 * Server result carrying a partner on success or an Error on failure. The error constructor leaves
 * Partner null.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.Partner
{
    public class PartnerResponse : ServerResult
    {
        public PartnerResponse(IPartner partner)
        {
            Partner = partner;
        }

        public PartnerResponse(Error error)
            : base(error)
        { }

        public IPartner Partner { get; private set; }
    }
}
