/*
 * Shifts one fixed UTC time by the user's current time offset, computed lazily by the value-source
 * base, which is set up for the main thread. The offset is read at calculation time rather than
 * stored, so an offset-change notification only has to invalidate for the next read to pick up the
 * new offset.
 */
using Core.Framework.Extension.Threading;
using Common.Domain.User;
using Common.Domain.ValueSources;
using System;

namespace Mobile.ViewModels.ValueSources
{
    public class UserOffsettedTimeValueSource : ValueSourcePerDependency<DateTime?>, IUserTimeOffsetChangedEventListener
    {
        private readonly IUserTimeOffsetService _userTimeOffsetService;
        private readonly DateTime? _utcDateTime;

        public UserOffsettedTimeValueSource(DateTime? utcDateTime, IUserTimeOffsetService userTimeOffsetService)
            : base(ThreadKind.Main)
        {
            _utcDateTime = utcDateTime;
            _userTimeOffsetService = userTimeOffsetService;
            _userTimeOffsetService.UserTimeOffsetChangedEvent.AddListener(this, true);
        }

        public void OnUserTimeOffsetChanged()
        {
            Invalidate();
        }

        protected override DateTime? CalculateValue()
        {
            // A missing time stays missing whatever the offset is.
            if (!_utcDateTime.HasValue) return null;

            // Example: 10:00 with an offset of +03:00 gives 13:00. The result keeps the input's
            // DateTimeKind.
            return _utcDateTime.Value.Add(_userTimeOffsetService.UserTimeOffset);
        }

        public override void Dispose()
        {
            _userTimeOffsetService.UserTimeOffsetChangedEvent.RemoveListener(this);
            base.Dispose();
        }
    }
}
