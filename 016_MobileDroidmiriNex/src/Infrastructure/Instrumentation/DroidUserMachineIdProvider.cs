/*
 * Reads the Android secure-settings ANDROID_ID once at construction and exposes it unchanged as
 * the machine id for the instance's lifetime.
 */
using Android.Provider;
using Core.Framework.Extension.Application.Instrumentation;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    public class DroidUserMachineIdProvider : IUserMachineIdProvider
    {
        public DroidUserMachineIdProvider(IDroidApplication droidApplication)
        {
            Id = Settings.Secure.GetString(
                droidApplication.ContentResolver,
                Settings.Secure.AndroidId);
        }

        public string Id { get; }
    }
}
