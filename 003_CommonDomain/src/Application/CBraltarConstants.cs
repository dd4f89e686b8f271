/*
 * Holds a shared troubleshooting label as a compile-time string constant.
 */
namespace Common.Domain.Application
{
    public static class CBraltarConstants
    {
        public const string TroubleshootingInformation = "Troubleshooting information";
    }
}
