using System;
using Core.Connection.Protobuf.Common;

namespace Common.Connection.Log
{
    /// <summary>
    /// Messages sent so often that they are logged at Trace level only.
    /// </summary>
    public static class ProtoLogLevelHelper
    {
        public static readonly Type[] TraceLoggedProtoTypes =
        {
            typeof(ProtoHeartbeatEvent),
            typeof(ProtoPingReq),
            typeof(ProtoPingRes)
        };
    }
}
