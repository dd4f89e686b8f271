using System.IO.Compression;
using System.Text;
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

        /// <summary>
        /// The KYC settings (version and document) for a signed-in user of a country with settings of its own
        /// (<see cref="Data.KycPerCountry"/>): the broker's settings with that country's section, under a version of the
        /// country's own. False (the broker's plain settings) for any other request.
        /// </summary>
        private bool ServeKycSettings(object message, string id)
        {
            var type = message switch
            {
                ProtoCIDGuiSettingsVersionReq version => version.SettingsType,
                ProtoCIDGetGuiSettingsReq settings => settings.SettingsType,
                _ => (ProtoCIDGuiSettingsType?)null
            };
            var country = _user == null ? 0 : State.AccountsOf(_user).Select(a => a.CountryId).FirstOrDefault();
            if (type != ProtoCIDGuiSettingsType.Kyc || !State.Data.KycPerCountry.TryGetValue(country, out var section))
            {
                return false;
            }
            var versionOfCountry = $"{State.Data.GuiSettingsVersion}-kyc-{country}";
            if (message is ProtoCIDGuiSettingsVersionReq)
            {
                Connection.Send(new ProtoCIDGuiSettingsVersionRes { CurrentVersion = versionOfCountry }, id);
                return true;
            }
            var document = (Newtonsoft.Json.Linq.JObject)State.Data.GuiSettings.DeepClone();
            document["KycPerCountrySettingsSection"] = section;
            using (var zipped = new MemoryStream())
            {
                using (var zlib = new ZLibStream(zipped, CompressionLevel.Optimal))
                {
                    zlib.Write(Encoding.UTF8.GetBytes(document.ToString(Newtonsoft.Json.Formatting.None)));
                }
                Connection.Send(new ProtoCIDGetGuiSettingsRes { CurrentVersion = versionOfCountry, Settings = zipped.ToArray() }, id);
            }
            return true;
        }

        private void SendKyc(ProtoCIDPellaroKyc kyc, object response, string id)
        {
            Connection.Send(response, id);
            Connection.Send(new ProtoCIDPellaroKycUpdateEvent { Data = kyc });
        }
    }
}
