/*
 * Supplies the user-facing text for a server error response.
 */
using Core.Connection.Protobuf.Common;

namespace Common.Connection.Connection.CId.Translators;

public interface IHubErrorMessageTranslator
{
    string GetUserFriendlyMessage(IErrorResponse errorResponse);
}
