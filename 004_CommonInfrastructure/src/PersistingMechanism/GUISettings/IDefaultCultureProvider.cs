/*
 * Contract with a single method that returns the default culture name as a string.
 */
namespace Common.Infrastructure.PersistingMechanism.GUISettings
{
    public interface IDefaultCultureProvider
    {
        string GetDefaultCulture();
    }
}
