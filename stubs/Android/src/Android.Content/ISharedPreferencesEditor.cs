using Android.Runtime;

namespace Android.Content
{
    public interface ISharedPreferencesEditor : IJavaObject
    {
        void Apply();

        ISharedPreferencesEditor Clear();

        bool Commit();

        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutFloat(string key, float value);

        ISharedPreferencesEditor PutInt(string key, int value);

        ISharedPreferencesEditor PutLong(string key, long value);

        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);

        ISharedPreferencesEditor Remove(string key);
    }
}
