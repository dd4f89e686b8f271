/*
 * Wraps an OperationResult and an optional response object; Succeed is true only when the result
 * equals OperationResult.Ok.
 */
namespace Common.Domain.Connection
{
    public class OperationResultArgs : IResultWithResponse
    {
        public bool Succeed { get; }
        [System.Obsolete("Ambiguous. Use Response property instead.")]
        public OperationResult OperationResult { get; }

        public object Response { get; }

        public OperationResultArgs(OperationResult operationResult, object response = null)
        {
            OperationResult = operationResult;
            Response = response;

            Succeed = OperationResult == OperationResult.Ok;
        }
    }
}
