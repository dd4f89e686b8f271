/*
 * Maps a file name given without a version to a version-related name.
 */
namespace Common.Infrastructure.Server.PersistingMechanism.Version
{
    public interface IVersionRelatedFileNameProvider
    {
        string WithVersion(string fileNameWithoutVersion);
    }
}
