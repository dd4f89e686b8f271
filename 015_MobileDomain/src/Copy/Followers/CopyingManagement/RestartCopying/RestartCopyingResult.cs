/*
 * A server result for restarting copying: the public constructor carries an Error, and the shared
 * Success instance is built with the private parameterless constructor.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying
{
    public class RestartCopyingResult : ServerResult
    {
        public RestartCopyingResult(Error error) : base(error) { }

        RestartCopyingResult() { }

        public static readonly RestartCopyingResult Success = new RestartCopyingResult();
    }
}
