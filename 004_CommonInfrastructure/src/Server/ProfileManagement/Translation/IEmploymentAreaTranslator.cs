/*
 * Maps the employment area answer from domain to protobuf and back, one method per direction.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IEmploymentAreaTranslator
    {
        ProtoCIDPellaroEmploymentArea ToProto(IEmploymentArea value);
        IEmploymentArea ToDomain(ProtoCIDPellaroEmploymentArea proto);
    }
}
