/*
 * Exposes KYC GUI settings alongside extended readiness status; implementations are disposable.
 */
using System;
using Common.Domain.Application.Ready;
using Core.GuiSettings.Kyc;

namespace Common.Domain.ProfileManagement
{
    public interface IKycSettingsProvider : IReadyStatusProviderExtended, IDisposable
    {
        KycGuiSettings Settings { get; }
    }
}
