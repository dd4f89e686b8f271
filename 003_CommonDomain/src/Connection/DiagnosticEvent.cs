/*
 * Diagnostic milestones in connecting, paired as begin and end for each step, plus a standalone
 * CIdConnectionDisconnected.
 */
namespace Common.Domain.Connection
{
    public enum DiagnosticEvent
    {
        BeginConnectingToCIdProxy,
        EndConnectingToCIdProxy,
        CIdConnectionDisconnected,
        BeginObtainingGuiSettings,
        EndObtainingGuiSettings,
        BeginDownloadingLinkedAccounts,
        EndDownloadingLinkedAccounts,
        BeginRequestAuthToken,
        EndRequestAuthToken,
        BeginConnectingToCServerProxy,
        EndConnectingToCServerProxy
    }
}
