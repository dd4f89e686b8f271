/*
 * Immutable pair returned by the calculator: the diff request and whether it carries any changed
 * field. KycStorage sends Request only when HasChanges is true.
 */
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement
{
    public class UpdateKycRequestCalculationResult
    {
        public UpdateKycRequestCalculationResult(ProtoCIDPellaroKycUpdateUserReq request, bool hasChanges)
        {
            Request = request;
            HasChanges = hasChanges;
        }

        public ProtoCIDPellaroKycUpdateUserReq Request { get; }
        public bool HasChanges { get; }
    }
}
