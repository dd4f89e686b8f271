/*
 * Creates user-offset time sources for a given UTC time, all using one injected offset service.
 * CreateValueSource returns a bare source that the caller owns. CreateViewModel builds the same
 * source and wraps it with ToThreadSafeViewModel.
 */
using Common.Domain.User;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using System;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.ValueSources
{
    [Export(InstanceKind.Single, typeof(IUserOffsetTimeValueSourceFactory))]
    public class UserOffsetTimeValueSourceFactory : IUserOffsetTimeValueSourceFactory
    {
        private readonly IUserTimeOffsetService _userTimeOffsetService;

        public UserOffsetTimeValueSourceFactory(IUserTimeOffsetService userTimeOffsetService)
        {
            _userTimeOffsetService = userTimeOffsetService;
        }

        public IThreadSafeValueSourceViewModel<DateTime?> CreateViewModel(DateTime? utcDateTime)
        {
            // A null time passes through unchanged, and the resulting source then yields null.
            return CreateValueSource(utcDateTime).ToThreadSafeViewModel();
        }

        public IValueSourcePerDependency<DateTime?> CreateValueSource(DateTime? utcDateTime)
        {
            return new UserOffsettedTimeValueSource(utcDateTime, _userTimeOffsetService);
        }
    }
}
