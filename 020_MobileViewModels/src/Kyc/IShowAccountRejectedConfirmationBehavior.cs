using System;

namespace Mobile.ViewModels.Kyc
{
    /// <summary>
    /// Shows the account rejected confirmation when the KYC profile asks for it; disposing stops watching the profile.
    /// </summary>
    public interface IShowAccountRejectedConfirmationBehavior : IDisposable
    {
    }
}
