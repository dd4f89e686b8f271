/*
 * Carries the outcome of a finished authentication run: the response object and an error, either
 * of which may be null.
 */
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine
{
    public class FinishedEventArgs
    {
        public object AuthResponse { get; }
        public Error Error { get; }

        public FinishedEventArgs(object authResponse, Error error)
        {
            AuthResponse = authResponse;
            Error = error;
        }
    }
}
