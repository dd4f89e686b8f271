/*
 * Numeric error codes for the application, mostly about blotter connections.
 */
namespace Common.Domain.Application
{
    /// <summary>
    /// Public const values are copied into calling assemblies at compile time, so changing one
    /// means rebuilding those assemblies.
    /// </summary>
    public static class ApplicationErrorCodes
    {
        public const int CanNotDownloadGuiSettings = 1;
        public const int BlotterConnectionIsNotPossible = 3;
        public const int NoConnectionToBlotter = 5;
        public const int BlotterClientNotAuthenticated = 7;
        public const int BlotterOperationNotAllowed = 8;
        public const int BlotterFilterNotFound = 9;
        public const int BlotterIncorrectParameter = 10;
    }
}
