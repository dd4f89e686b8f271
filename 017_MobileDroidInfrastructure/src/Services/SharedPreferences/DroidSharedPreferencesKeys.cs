/*
 * Empty class; it declares no keys or other members.
 */
namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    public class DroidSharedPreferencesKeys
    {
    }
}
