/*
 * Adds a typed accessor for operation results: the response is cast to T, and true comes back only
 * when the operation succeeded and the cast gave a non-null value.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Connection;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Server
{
    public static class OperationResultArgsExtentions
    {
        public static bool TryGetResponse<T>(this OperationResultArgs args, [NotNullWhen(true)] out T? response)
            where T : class
        {
            // The out value is set even when the operation failed, so callers should read it only
            // on a true result.
            response = args.Response as T;
            return args.Succeed && response != null;
        }
    }
}
