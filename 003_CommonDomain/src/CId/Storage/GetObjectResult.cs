using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Storage
{
    /// <summary>The result to receive the Object of Hub</summary>
    /// <typeparam name="TObject">The object</typeparam>
    public class GetObjectResult<TObject> : ServerResult
    {
        /// <summary>The value of the object</summary>
        public TObject Value { get; private set; }


        /// <summary>Create a GetObjectResult</summary>
        public GetObjectResult(bool succeed, TObject value, Error error) : base(succeed, error)
        {
            // Value is set even when the call failed, so callers should check the success flag
            // before reading it.
            Value = value;
        }
    }
}
