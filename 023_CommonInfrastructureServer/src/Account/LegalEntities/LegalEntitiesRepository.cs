/*
 * Loads one legal entity from the server by id. It sends a ProtoGetLegalEntityByIdReq through the
 * server communicator and turns the reply into a LoadLegalEntityByIdResult, with the injected
 * translator mapping the proto entity. The same communicator is also passed to the
 * ReadyStatusWrapper base.
 */
using Common.Domain.Account.LegalEntities;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Account.LegalEntities;

[Export(InstanceKind.Single, typeof(ILegalEntitiesRepository))]
public class LegalEntitiesRepository : ReadyStatusWrapper, ILegalEntitiesRepository
{
    private readonly ILegalEntityTranslator _legalEntityTranslator;
    private readonly IServerCommunicator    _serverCommunicator;

    public LegalEntitiesRepository(IServerCommunicator serverCommunicator, ILegalEntityTranslator legalEntityTranslator)
        : base(serverCommunicator)
    {
        _serverCommunicator = serverCommunicator;
        _legalEntityTranslator = legalEntityTranslator;
    }

    /// <summary>
    /// The request carries only the id, and cancellation goes through the token's
    /// SystemThreadingToken.
    /// </summary>
    public IPromise<LoadLegalEntityByIdResult> LoadByIdAsync(long legalEntityId, IPublicCancellationToken publicCancellationToken)
    {
        var loadLegalEntityPromise = _serverCommunicator.SendRequestAsPromise(
            new ProtoGetLegalEntityByIdReq
            {
                LegalEntityId = legalEntityId
            },
            publicCancellationToken.SystemThreadingToken);

        // The first lambda casts the response to ProtoGetLegalEntityByIdRes and translates its
        // LegalEntity field. The second ignores the response and returns CreateFailure, so no
        // error detail reaches the caller.
        return loadLegalEntityPromise.ConvertResult(
            response => LoadLegalEntityByIdResult.CreateSuccess(
                _legalEntityTranslator.Translate(response.Response.CastTo<ProtoGetLegalEntityByIdRes>().LegalEntity)),
            response => LoadLegalEntityByIdResult.CreateFailure());
    }
}
