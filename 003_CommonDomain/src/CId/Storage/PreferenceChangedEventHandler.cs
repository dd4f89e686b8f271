/*
 * Delegate for preference change events, given the preference name as a string.
 */
namespace Common.Domain.CId.Storage
{
    public delegate void PreferenceChangedEventHandler(string name);
}
