/*
 * Turns a request result into an Error: null when it succeeded, a subclass-made default error when
 * the response is not an IErrorResponse, otherwise a subclass translation of that error response.
 */
using Common.Domain.Connection;
using Core.Connection.Protobuf.Common;

namespace Common.Connection.Connection.CId.Translators;

public abstract class ErrorTranslatorBase<TError> where TError : Error
{
    #region IResponseErrorTranslator Members

    public Error Translate(IResultWithResponse result)
    {
        if (result.Succeed)
        {
            return null;
        }

        var errorResponse = result.Response as IErrorResponse;
        if (errorResponse == null)
        {
            return CreateDefaultError();
        }

        return Translate(errorResponse);
    }

    #endregion

    protected abstract Error CreateDefaultError();
    protected abstract TError Translate(IErrorResponse errorResponse);
}
