using Core.Connection.Protobuf.CId.Messages;

namespace Server
{
    /// <summary>
    /// The user's profile (KYC) at the broker, as the activate-account screen fills it: saving the fields that changed,
    /// uploading a document, submitting the profile. Each answer carries on with the profile's update event, which
    /// tells the app the profile as the stand-in now holds it (with each field's validity).
    /// </summary>
    public sealed partial class HubConversation
    {
        private bool ServeKyc(object message, string id)
        {
            switch (message)
            {
                case ProtoCIDPellaroKycUpdateUserReq update:
                    if (SignedIn(id))
                    {
                        SendKyc(State.UpdateKyc(_user, update), new ProtoCIDPellaroKycUpdateUserRes(), id);
                    }
                    return true;
                case ProtoCIDPellaroKycDocumentUploadUserReq upload:
                    if (SignedIn(id))
                    {
                        SendKyc(State.AddKycDocument(_user, upload), new ProtoCIDPellaroKycDocumentUploadUserRes(), id);
                    }
                    return true;
                case ProtoCIDPellaroSubmitKycReq submit:
                    if (SignedIn(id))
                    {
                        var (kyc, refused) = State.SubmitKyc(_user, submit.PlantId);
                        if (refused != null)
                        {
                            Connection.Send(Error("CH_KYC_INVALID", refused), id);
                            return true;
                        }
                        Connection.Log($"profile of {_user.Email} submitted");
                        SendKyc(kyc, new ProtoCIDPellaroSubmitKycRes(), id);
                    }
                    return true;
                default:
                    return false;
            }
        }

        private void SendKyc(ProtoCIDPellaroKyc kyc, object response, string id)
        {
            if (kyc == null)
            {
                Connection.Send(Error("CH_KYC_NOT_FOUND", $"No profile of {_user.Email} with the broker"), id);
                return;
            }
            Connection.Send(response, id);
            Connection.Send(new ProtoCIDPellaroKycUpdateEvent { Data = kyc });
        }
    }
}
