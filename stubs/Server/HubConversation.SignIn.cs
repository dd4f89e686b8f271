using Core.Connection.Protobuf.CId.Messages;

namespace Server
{
    /// <summary>
    /// Around the sign-in: the forgotten-password request (a reset link for a known user, nothing for an unknown one,
    /// the same answer either way) and the licence agreement (EULA) a user still has to accept, and its acceptance.
    /// </summary>
    public sealed partial class HubConversation
    {
        private bool ServeSignIn(object message, string id)
        {
            switch (message)
            {
                case ProtoCIDResetPellaroPasswordReq reset:
                    var resetUser = State.SendPasswordReset(reset.Email);
                    Connection.Log(resetUser == null
                        ? $"password reset for '{reset.Email}': no such user, nothing sent"
                        : $"password reset link sent to {resetUser.Email}");
                    Connection.Send(new ProtoCIDResetPellaroPasswordRes(), id);
                    return true;
                case ProtoCIDAgreementConfirmationListReq:
                    if (SignedIn(id))
                    {
                        var pending = new ProtoCIDAgreementConfirmationListRes();
                        if (!State.HasAcceptedEula(_user))
                        {
                            pending.AgreementType.Add(ProtoCIDAgreementType.Agreement);
                        }
                        Connection.Send(pending, id);
                    }
                    return true;
                case ProtoCIDSetAgreementConfirmationReq confirmation:
                    if (SignedIn(id))
                    {
                        if (confirmation.AgreementType == ProtoCIDAgreementType.Agreement)
                        {
                            State.AcceptEula(_user);
                            Connection.Log($"{_user.Email} accepted the licence agreement");
                        }
                        Connection.Send(new ProtoCIDSetAgreementConfirmationRes(), id);
                    }
                    return true;
                default:
                    return false;
            }
        }
    }
}
