/*
 * Diagnostic settings; IsLocalBuild and MemoryLogMaxMessages share their names with
 * IBuildConfiguration members.
 */
namespace Common.Domain.Application
{
    public interface IInstrumentationConfigurationService
    {
        string SimplifiedProductNameWithVersion { get; }

        bool ShowTestTools { get; }

        bool IsLocalBuild { get; }

        int MemoryLogMaxMessages { get; }
    }
}
