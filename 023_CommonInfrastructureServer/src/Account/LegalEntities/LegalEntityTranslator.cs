/*
 * Maps a protobuf legal entity onto the domain LegalEntity, keeping only EntityId and
 * ReportingName. LegalEntitiesRepository relies on it for each entity it loads.
 */
using Common.Domain.Account.LegalEntities;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Account.LegalEntities;

public interface ILegalEntityTranslator
{
    ILegalEntity Translate(ProtoLegalEntity protoLegalEntity);
}

[Export(InstanceKind.Single, typeof(ILegalEntityTranslator))]
public class LegalEntityTranslator : ILegalEntityTranslator
{
    public ILegalEntity Translate(ProtoLegalEntity protoLegalEntity)
    {
        return new LegalEntity(protoLegalEntity.EntityId, protoLegalEntity.ReportingName);
    }
}
