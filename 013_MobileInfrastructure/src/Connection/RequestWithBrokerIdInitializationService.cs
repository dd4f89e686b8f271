/*
 * Fills the broker name on a cID password reset request from the server parameters' simplified
 * broker name. Only BrokerName is written; the rest of the request is left as the caller built it.
 */
using Common.Domain.Parameters;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Connection
{
  [Export(InstanceKind.Single, typeof(IRequestWithBrokerIdInitializationService))]
  public class RequestWithBrokerIdInitializationService : IRequestWithBrokerIdInitializationService
  {
    private readonly IServerParametersService _serverParametersService;

    public RequestWithBrokerIdInitializationService(IServerParametersService serverParametersService)
    {
      _serverParametersService = serverParametersService;
    }

    public void Initialize(ProtoCIDResetPellaroPasswordReq request)
    {
      request.BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName;
    }
  }
}
