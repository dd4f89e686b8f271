using System;
using Common.Domain.Account;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Always ready, no need to extend IReadyStatusProviderExtended.
    /// </summary>
    public interface ILastLoggedInUserInformationService
    {
        /// <summary>
        /// Null while there is no logged-in user information for it.
        /// </summary>
        [CanBeNull]
        string AccountName { get; }

        /// <summary>
        /// Listen to <see cref="LoginChanged"/> or <see cref="Updated"/> for updates 
        /// </summary>
        [CanBeNull]
        long? Login { get; }

        /// <summary>
        /// Null while no deposit asset class is known.
        /// </summary>
        [CanBeNull]
        string DepositAssetClassName { get; }

        /// <summary>
        /// Listen to <see cref="LoginChanged"/> or <see cref="Updated"/> for updates 
        /// </summary>
        [CanBeNull]
        EnvironmentType? EnvironmentType { get; }

        /// <summary>
        /// Listen to <see cref="LoginChanged"/> or <see cref="Updated"/> for updates 
        /// </summary>
        bool IsSwapFree { get; }

        /// <summary>
        /// Listen to <see cref="LoginChanged"/> or <see cref="Updated"/> for updates 
        /// </summary>
        [CanBeNull]
        AccountType? AccountType { get; }

        /// <summary>
        /// Listen to <see cref="LoginChanged"/> or <see cref="Updated"/> for updates 
        /// </summary>
        bool? IsLimittedRisk { get; }

        /// <summary>
        /// Raised when any of the stored values change.
        /// </summary>
        [UsedImplicitly]
        event Action Updated;

        /// <summary>
        /// Raised when the login changes, so the account values that depend on it should be read
        /// again.
        /// </summary>
        [UsedImplicitly]
        event Action LoginChanged;
    }
}
