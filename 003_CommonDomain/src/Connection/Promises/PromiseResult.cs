/*
 * Builds the server result types on PromiseResult's success flag. ServerResult adds an Error,
 * ServerResult<T> adds a typed Result, and PromiseResultWithResponse adds an untyped Response
 * object.
 */
using Common.Domain.Promises;
using Core.Framework.Extension.Exceptions;

namespace Common.Domain.Connection.Promises
{
    public class PromiseResultWithResponse : ServerResult, IResultWithResponse
    {
        public PromiseResultWithResponse(bool succeed, object response, Error error) : base(succeed, error)
        {
            Response = response;
        }

        public object Response { get; }
    }

    public class ServerResult<T> : ServerResult where T : class
    {
        public T Result { get; }

        /// <summary>
        /// Failure with the given error, leaving Result null.
        /// </summary>
        public ServerResult(Error error)
            : base(error)
        {
        }

        /// <summary>
        /// Goes through the protected parameterless base constructor, so it succeeds with a null
        /// Error.
        /// </summary>
        public ServerResult(T result)
        {
            Result = result;
        }
    }

    public class ServerResult : PromiseResult
    {
        /// <summary>
        /// Shared success instance with a null Error.
        /// </summary>
        public static readonly ServerResult Success = new ServerResult();

        public Error Error { get; }

        protected ServerResult()
            : base(true)
        {
        }

        public ServerResult(Error error)
            : base(false)
        {
            Error = error;
        }

        public ServerResult(bool succeed, Error error)
            : base(succeed)
        {
            Error = error;
        }

        public override string ToString()
        {
            // Success prints "Succeed"; a failure prints the error's own ToString.
            return Succeed ? "Succeed" : Error.NotNull().ToString();
        }
    }
}
