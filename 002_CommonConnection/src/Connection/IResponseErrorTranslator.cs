/*
 * Turns a result with a response into an Error.
 */
using Common.Domain.Connection;

namespace Common.Connection.Connection
{
    public interface IResponseErrorTranslator
    {
        Error Translate(IResultWithResponse result);
    }
}
