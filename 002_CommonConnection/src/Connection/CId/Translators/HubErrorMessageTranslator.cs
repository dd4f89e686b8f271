/*
 * Maps server error codes to localized user-facing messages, falling back to the server's own
 * description for any code not in the table.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Common.Connection.Connection.CId.Translators;

[Export(InstanceKind.Single, typeof(IHubErrorMessageTranslator))]
public class HubErrorMessageTranslator : IHubErrorMessageTranslator
{
    private Dictionary<string, string> _errorMappings;

    public string GetUserFriendlyMessage(IErrorResponse errorResponse)
    {
        // The lookup uses the error code as the key. An unmapped code, such as one outside the
        // eight listed, returns errorResponse.Description unchanged.
        return ErrorMappings.GetItemOrDefault(errorResponse.ErrorCode, errorResponse.Description);
    }
        
    /// <summary>
    /// The table is built on first access and reused afterwards. Keys use the default ordinal,
    /// case-sensitive string comparison. Both the auth-failure code and the not-found code map to
    /// the same combined message.
    /// </summary>
    private Dictionary<string, string> ErrorMappings =>
        _errorMappings ??= new Dictionary<string, string>()
        {
            { "CH_EMAIL_INVALID", MobileStrings.HubErrorMessageTranslator_InvalidEmailAddress },
            { "CH_EMAIL_ALREADY_EXISTS", MobileStrings.HubErrorMessageTranslator_EmailAlreadyExists },
            { "CH_NICKNAME_INVALID", MobileStrings.HubErrorMessageTranslator_InvalidPellaro },
            { "CH_NICKNAME_ALREADY_EXISTS", MobileStrings.HubErrorMessageTranslator_UsernameIsAlreadyTaken },
            { "CH_PASSWORD_INVALID", MobileStrings.HubErrorMessageTranslator_InvalidPassword },
            { "CH_PELLARO_AUTH_FAILURE", MobileStrings.HubErrorMessageTranslator_InvalidPellaroOrPassword },
            { "CH_PELLARO_NOT_FOUND", MobileStrings.HubErrorMessageTranslator_InvalidPellaroOrPassword },
            { "CH_PELLARO_NOT_CONFIRMED", MobileStrings.HubErrorMessageTranslator_PellaroIsNotConfirmed }
        };
}
