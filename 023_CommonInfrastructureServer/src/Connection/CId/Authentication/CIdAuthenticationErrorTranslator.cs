/*
 * Turns hub error responses from authentication requests into domain errors, handling two codes
 * itself and leaving every other code to the HubErrorTranslator base.
 */
using Common.Connection.Connection.CId.Translators;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Trading;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.Common;

namespace Common.Infrastructure.Server.Connection.CId.Authentication
{
    public class CIdAuthenticationErrorTranslator : HubErrorTranslator, ICIdAuthenticationErrorTranslator
    {
        public CIdAuthenticationErrorTranslator(IHubErrorMessageTranslator hubErrorMessageTranslator)
            : base(hubErrorMessageTranslator)
        {
        }

        protected override Error Translate(IErrorResponse errorResponse)
        {
            // The domain ErrorCode is used only to choose a case; the errors built below keep the
            // original proto code from the response.
            var errorCode = ProtoErrorsToDomainErrorsTranslator.TranslateToDomain(errorResponse.ErrorCode);

            switch (errorCode)
            {
                // A login error keeps the server's raw description, while an invalid account gets
                // the user-friendly text from the message translator.
                case ErrorCode.CH_LOGIN_ERROR:
                    return new CIdAuthenticationUnknownError(errorResponse.ErrorCode, errorResponse.Description);
                case ErrorCode.INVALID_USER_ACCOUNT:
                    return new CIdAuthenticationFailedError(errorResponse.ErrorCode, HubErrorMessageTranslator.GetUserFriendlyMessage(errorResponse));
                default:
                    return base.Translate(errorResponse);
            }
        }
    }
}
