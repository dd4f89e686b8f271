/*
 * Corrects a sequence of server-format tick data; Correct returns no result.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.TickData
{
    public interface ITickDataDeltaCorrector
    {
        void Correct(IEnumerable<ITickDataInServerFormat> protoTickDatas);
    }
}
