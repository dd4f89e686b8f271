/*
 * Requests the details of one position from the server and hands back a request-with-result object
 * that yields them in a caller-chosen type. GetPositionDetails sends a ProtoPositionDetailsReq
 * through the communicator. It then gives the pending request and the position details translator
 * to the injected factory, which builds the returned object.
 */
using Common.Infrastructure.Server.Services;
using Core.Connection.Protobuf.Server.Common;
using Core.Connection.Protobuf.Server;
using Common.Domain.Connection;
using Common.Infrastructure.Server.Translators;

namespace Common.Infrastructure.Server.Deals
{
    /// <summary>
    /// TPositionDetails is limited to reference types. The same type must be shared by the
    /// translator and the factory passed in.
    /// </summary>
    public class PositionDetailsService<TPositionDetails> : IPositionDetailsService<TPositionDetails>
        where TPositionDetails : class
    {
        private readonly IServerCommunicator _communicator;
        private readonly IPositionDetailsTranslator<TPositionDetails> _positionDetailsTranslator;
        private readonly IServerRequestWithResultFactory<ProtoPositionDetailsRes, TPositionDetails> _serverRequestWithResultFactory;

        public PositionDetailsService(IServerCommunicator communicator,
            IPositionDetailsTranslator<TPositionDetails> positionDetailsTranslator,
            IServerRequestWithResultFactory<ProtoPositionDetailsRes, TPositionDetails> serverRequestWithResultFactory)
        {
            _communicator = communicator;
            _positionDetailsTranslator = positionDetailsTranslator;
            _serverRequestWithResultFactory = serverRequestWithResultFactory;
        }

        public IServerRequestWithResult<TPositionDetails> GetPositionDetails(long positionId)
        {
            var request = new ProtoPositionDetailsReq {PositionId = positionId};
            // The request goes out at call time, before the wrapper exists. Calling this method
            // twice sends two separate requests.
            var serverRequest = _communicator.SendRequest(request);
            // The factory combines the outgoing request with the translator. How and when the
            // response is converted is left to the object it creates.
            return _serverRequestWithResultFactory.Create(serverRequest, _positionDetailsTranslator);
        }
    }
}
