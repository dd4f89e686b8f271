/*
 * Maps the level of education answer between domain wrapper and protobuf, one method per
 * direction.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface ILevelOfEducationTranslator
    {
        ProtoCIDPellaroLevelOfEducation ToProto(ILevelOfEducation levelOfEducation);
        ILevelOfEducation ToDomain(ProtoCIDPellaroLevelOfEducation levelOfEducation);
    }
}
