/*
 * Exposes model, OS version and platform name read from Xamarin.Essentials DeviceInfo, plus a
 * fixed package name string.
 */
using Xamarin.Essentials;

namespace Mobile.Infrastructure
{
    public class DeviceInfoService : IDeviceInfoService
    {
        public string PhoneModel => DeviceInfo.Model;

        public string OsVersion => DeviceInfo.VersionString;

        public string Platform => DeviceInfo.Platform.ToString();

        public string PackageName => "com.teldalio.ct.dev";
    }
}
