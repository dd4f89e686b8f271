/*
 * The three outcomes of a version-consistency check: success, connection error or version
 * mismatch.
 */
namespace Common.Infrastructure.Application.ApplicationVersion
{
    public enum ApplicationVersionConsistencyPromiseResult
    {
        Success,
        ConnectionError,
        VersionMismatch
    }
}
