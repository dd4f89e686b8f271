/*
 * Migration outcomes: actual, actual from an older version, or failed from a newer version.
 */
namespace Common.Infrastructure.Persistence {
    public enum MigrationResult {
        Actual,
        ActualFromOlderVersion,
        FailedFromNewerVersion
    }
}
