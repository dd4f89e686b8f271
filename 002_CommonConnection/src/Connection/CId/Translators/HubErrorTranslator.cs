/*
 * Concrete hub translator plugged into ErrorTranslatorBase. A failed result without an error
 * response becomes a HubConnectionError.
 */
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Connection;
using Common.Connection.Connection.CId;
using Common.Domain.Connection;

namespace Common.Connection.Connection.CId.Translators;

[Export(InstanceKind.Single, typeof(IHubErrorTranslator))]
public class HubErrorTranslator : ErrorTranslatorBase<Error>, IHubErrorTranslator
{
    public HubErrorTranslator(IHubErrorMessageTranslator hubErrorMessageTranslator)
    {
        this.HubErrorMessageTranslator = hubErrorMessageTranslator;
    }

    protected readonly IHubErrorMessageTranslator HubErrorMessageTranslator;

    protected override Error CreateDefaultError()
    {
        return new HubConnectionError();
    }

    /// <summary>
    /// The error keeps the server's ErrorCode, but its text comes from the message translator, so
    /// unmapped codes carry the server description.
    /// </summary>
    protected override Error Translate(IErrorResponse errorResponse)
    {
        return new Error(errorResponse.ErrorCode, this.HubErrorMessageTranslator.GetUserFriendlyMessage(errorResponse));
    }
}
