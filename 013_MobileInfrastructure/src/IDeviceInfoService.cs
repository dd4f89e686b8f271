/*
 * Exposes device details as strings: OS version, package name, phone model and platform.
 */
namespace Mobile.Infrastructure {
public interface IDeviceInfoService
{
  string OsVersion { get; }

  string PackageName { get; }

  string PhoneModel { get; }

  string Platform { get; }
}
}
