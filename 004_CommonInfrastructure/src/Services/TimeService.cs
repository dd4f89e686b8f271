/*
 * Exposes the server's current UTC time from the server date-time repository, taking its ready
 * state from that repository through the base wrapper. Each value is null while the repository has
 * no time.
 */
using System;
using Common.Domain.Extensions;
using Common.Domain.Time;
using Common.Domain.Application.Ready;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(ITimeService))]
    public class TimeService : ReadyStatusWrapper, ITimeService
    {
        private readonly IServerDateTimeRepository _serverDateTimeRepository;

        public TimeService(
            IServerDateTimeRepository serverDateTimeRepository) : base(serverDateTimeRepository)
        {
            _serverDateTimeRepository = serverDateTimeRepository;
        }
     
        /// <summary>
        /// Server time plus seven days, or null when server time is unknown.
        /// </summary>
        public DateTime? Future => ServerUtcNow?.AddDays(7);

        public DateTime? ServerUtcNow => _serverDateTimeRepository.Now;

        public DateTime? GetServerNowInTimeZone(TimeZoneInfo timeZoneInfo)
        {
            var serverUtcNow = ServerUtcNow;

            if (serverUtcNow == null)
            {
                return default(DateTime?);
            }

            // The server value is treated as UTC and converted into the requested zone.
            return serverUtcNow.Value.ConvertTime(TimeZoneInfo.Utc, timeZoneInfo);
        }
    }
}
