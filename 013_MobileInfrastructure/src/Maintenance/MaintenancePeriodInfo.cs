/*
 * Maintenance window held as whole seconds since 1970 in two longs, which serialize as
 * "maintenanceStart" and "maintenanceEnd". The DateTime properties convert back on each read. The
 * empty constructor leaves both values at zero until the setters fill them.
 */
using System;
using Core.Framework.Extension.Time;
using Newtonsoft.Json;
using Common.Infrastructure.Server.Connection.Maintenance;

namespace Mobile.Infrastructure.Maintenance
{
    [Serializable]
    public class MaintenancePeriodInfo : IMaintenancePeriodInfo
    {
        public MaintenancePeriodInfo()
        {
        }

        public MaintenancePeriodInfo(DateTime maintenanceStart, DateTime maintenanceEnd)
        {
            MaintenanceStartUnixFormat = UnixTimeFormatHelper.GetTotalSecondsFrom1970(maintenanceStart);
            MaintenanceEndUnixFormat = UnixTimeFormatHelper.GetTotalSecondsFrom1970(maintenanceEnd);
        }

        [JsonProperty("maintenanceStart")]
        public long MaintenanceStartUnixFormat { get; set; }

        public DateTime MaintenanceStart => UnixTimeFormatHelper.GetDateTimeFromSeconds(MaintenanceStartUnixFormat);
        
        [JsonProperty("maintenanceEnd")]
        public long MaintenanceEndUnixFormat { get; set; }
        
        public DateTime MaintenanceEnd => UnixTimeFormatHelper.GetDateTimeFromSeconds(MaintenanceEndUnixFormat);
    }
}
