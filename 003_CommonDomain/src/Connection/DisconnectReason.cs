/*
 * Reasons a connection can drop, covering manual and client requests, network and certificate
 * failures, timeouts, maintenance windows and account or region changes. IConnectionManager's
 * DisconnectFromServer and DisconnectFromCId each take one.
 */
namespace Common.Domain.Connection
{
    public enum DisconnectReason
    {
        Manually,
        ConnectionError,
        SlowConnection,
        LostHubConnection,
        Timeout,
        MaintenancePeriodStarted,
        MaintenancePeriodEnded,
        NetworkStateChanged,
        SymbolRenamed,
        ConnectionIsNotAllowed,
        UserRegionChanged,
        CServerIsNotReachable,
        TraderAccountLoginDisabled,
        Unknown,
        PublicClientRequest,
        NoInternetConnection,
        CertFailure,
        CIdAuthCredentialsReset
    }
}
