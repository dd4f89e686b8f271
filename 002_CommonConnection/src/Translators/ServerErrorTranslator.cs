using Common.Connection.Connection;
using Common.Connection.Connection.CId.Translators;
using Common.Domain.Connection;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;

namespace Common.Connection.Translators
{
    /// <summary>
    /// Keeps the server's error code and description; a failure without an error response is a
    /// ServerConnectionError.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IServerErrorTranslator))]
    public class ServerErrorTranslator : ErrorTranslatorBase<Error>, IServerErrorTranslator
    {
        protected override Error CreateDefaultError()
        {
            return new ServerConnectionError();
        }

        protected override Error Translate(IErrorResponse errorResponse)
        {
            return new Error(errorResponse.ErrorCode, errorResponse.Description);
        }
    }
}
