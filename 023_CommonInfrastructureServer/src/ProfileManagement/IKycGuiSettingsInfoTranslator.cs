/*
 * Converts the same protobuf response type that the GUI settings translator uses into KYC settings
 * info.
 */
using Core.Connection.Protobuf.CId.Messages;
using Core.GuiSettings.Kyc;

namespace Common.Infrastructure.Server.ProfileManagement
{
    public interface IKycGuiSettingsInfoTranslator
    {
        KycGuiSettingsInfo ToDomain(ProtoCIDGetGuiSettingsRes proto);
    }
}
