using Common.Domain.Connection;
using Core.Container.Attributes;

namespace Common.Connection.Connection.ServerRequests
{
    /// <summary>
    /// The server's rights and authentication codes have results of their own; any other code is
    /// an unknown error.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IProtoErrorCodeTranslator))]
    public class ProtoErrorCodeTranslator : IProtoErrorCodeTranslator
    {
        public OperationResult Translate(string errorCode)
        {
            switch (errorCode)
            {
                case "NOT_ENOUGH_RIGHTS":
                    return OperationResult.NotEnoughRights;
                case "AUTHENTICATION_FAILED":
                    return OperationResult.AuthenticationFailed;
                default:
                    return OperationResult.UnknownError;
            }
        }
    }
}
