/*
 * Turns a failed CId authentication result into a domain Error with a localized message. If the
 * error response's description contains the invalid-credentials code, the result is
 * CIdAuthenticationFailedError. Other error responses are mapped through
 * ProtoErrorsToDomainErrorsTranslator: codes that map to UnknownError give
 * CIdAuthenticationUnknownError, and all other codes give a plain Error. A result with no error
 * response gets a generic technical-error message without a code.
 */
using Common.Connection.Connection.CId.Translators;
using Common.Connection.Connection;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Trading;
using Common.Infrastructure.Server.Connection.CId.Authentication;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.Common;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public class ElronexAuthenticationErrorTranslator : ICIdAuthenticationErrorTranslator
    {
        private const string InvalidCredentialsErrorCode = "INVALID_GRANT_WRONG_CREDENTIALS";

        public Error Translate(IResultWithResponse result)
        {
            if (result.Response is IErrorResponse response)
            {
                // The ?. together with == true treats a null description as no match instead of
                // throwing.
                if (response.Description?.Contains(InvalidCredentialsErrorCode) == true)
                {
                    return new CIdAuthenticationFailedError(InvalidCredentialsErrorCode, MobileStrings.ElronexLoginView_InvalidElronexIdOrPassword);
                }

                var domainErrorType = ProtoErrorsToDomainErrorsTranslator.TranslateToDomain(response.ErrorCode);

                // Both branches keep the response's original ErrorCode; only the error type and
                // the message differ.
                return domainErrorType == ErrorCode.UnknownError
                    ? new CIdAuthenticationUnknownError(response.ErrorCode, MobileStrings.TechnicalErrorCode4Description)
                    : new Error(response.ErrorCode, MobileStrings.ElronexLoginView_TechnicalErrorPleaseTryAgainLater);
            }

            return new Error(MobileStrings.ElronexLoginView_TechnicalErrorPleaseTryAgainLater);
        }
    }
}
