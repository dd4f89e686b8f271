/*
 * Maps the employment status answer from domain to protobuf and back, one method per direction.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IEmploymentStatusTranslator
    {
        ProtoCIDPellaroEmploymentStatus ToProto(IEmploymentStatus value);
        IEmploymentStatus ToDomain(ProtoCIDPellaroEmploymentStatus proto);
    }
}
