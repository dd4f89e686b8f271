/*
 * Exposes a version and the current KYC settings info, and an asynchronous Store accepts new
 * settings info.
 */
using System.Threading.Tasks;
using Core.GuiSettings.Kyc;

namespace Common.Infrastructure.Server.GuiSettings.Kyc
{
    public interface IKycGuiSettingsStorage
    {
        string Version { get; }

        KycGuiSettingsInfo SettingsInfo { get; }

        Task Store(KycGuiSettingsInfo settings);
    }
}
