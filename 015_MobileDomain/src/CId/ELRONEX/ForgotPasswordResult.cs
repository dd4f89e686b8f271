/*
 * Server result of a forgot-password call with an optional ErrorCode. Ok copies the success flag
 * and error from an existing ServerResult with no code. Failure builds a failed result carrying
 * both an Error and an ErrorCode.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Trading;

namespace Mobile.Domain.CId.ELRONEX
{
    public class ForgotPasswordResult : ServerResult
    {
        public ForgotPasswordResult(ServerResult result, ErrorCode? errorCode) : base(result.Succeed, result.Error)
        {
            ErrorCode = errorCode;
        }

        private ForgotPasswordResult(Error error, ErrorCode errorCode) : base(false, error)
        {
            ErrorCode = errorCode;
        }

        public ErrorCode? ErrorCode { get; }

        public static ForgotPasswordResult Ok(ServerResult result) => new ForgotPasswordResult(result, null);
        public static ForgotPasswordResult Failure(Error error, ErrorCode errorCode) => new ForgotPasswordResult(error, errorCode);
    }
}
