/*
 * Reports the operating system as one space-separated string of phone model, platform and OS
 * version, read from the device info service on every access so nothing is cached.
 */
using Core.Framework.Extension.Application.Instrumentation;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class OperationSystemInfoProvider : IOperationSystemInfoProvider
    {
        private readonly IDeviceInfoService _deviceInfoService;

        public OperationSystemInfoProvider(IDeviceInfoService deviceInfoService)
        {
            _deviceInfoService = deviceInfoService;
        }

        public string OperationSystemInfo
        {
            get
            {
                return $"{_deviceInfoService.PhoneModel} {_deviceInfoService.Platform} {_deviceInfoService.OsVersion}";
            }
        }
    }
}
