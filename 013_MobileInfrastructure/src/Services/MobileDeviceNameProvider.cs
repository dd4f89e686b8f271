/*
 * Supplies a device name made of the phone model and the OS version separated by a comma and a
 * space. For example, model "A1" with version "13" gives "A1, 13".
 */
using Common.Infrastructure.Server.Services;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IDeviceNameProvider))]
    public class MobileDeviceNameProvider : IDeviceNameProvider
    {
        private readonly IDeviceInfoService _deviceInfoService;

        public MobileDeviceNameProvider(IDeviceInfoService deviceInfoService)
        {
            _deviceInfoService = deviceInfoService;
        }

        public string GetName()
        {
            return $"{_deviceInfoService.PhoneModel}, {_deviceInfoService.OsVersion}";
        }
    }
}
