/*
 * Says where GUI settings are stored; IBuildConfiguration inherits this interface.
 */
namespace Common.Domain.Application.Configuration
{
    public interface IGUISettingsBuildConfiguration
    {
        GUISettingsStorage GUISettingsStorage { get; }
    }
}
