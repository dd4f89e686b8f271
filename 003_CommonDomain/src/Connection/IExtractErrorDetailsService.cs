/*
 * Derives two strings, an error code and an error description, from one OperationResultArgs.
 */
namespace Common.Domain.Connection
{
    public interface IExtractErrorDetailsService
    {
        string GetErrorCode(OperationResultArgs operationResultArgs);
        string GetErrorDescription(OperationResultArgs operationResultArgs);
    }
}
