using System.Linq;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Symbol.Symbol
{
    public partial class CalculateExpectedMarginsPromise
    {
        /// <summary>
        /// The request carries either the volumes or the stakes, in cents; the constructor has
        /// already refused a request with both.
        /// </summary>
        private ProtoCalculateExpectedMarginReq CreateProtoCalculateExpectedMarginReq()
        {
            var request = new ProtoCalculateExpectedMarginReq
            {
                SymbolId = _request.SymbolId
            };

            if (_request.Stakes?.Length > 0)
            {
                request.Stake.AddRange(_request.Stakes.Select(stake => stake.ToProtoMoney()));
            }
            else
            {
                request.Volume.AddRange(_request.Volumes.Select(volume => volume.ToProtoMoney()));
            }

            return request;
        }
    }
}
