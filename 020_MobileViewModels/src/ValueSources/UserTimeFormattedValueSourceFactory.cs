/*
 * Shared container instance that makes a new UserTimeFormattedValueSource for each UTC time,
 * passing along the injected offset-time factory and postfix service. Each returned source creates
 * its own inner offset-time source, so disposing the result releases both. A result that is never
 * disposed keeps its event subscriptions registered.
 */
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Common.ViewModels.UserTimeOffset;
using System;

namespace Mobile.ViewModels.ValueSources
{
    [Export(InstanceKind.Single, typeof(IUserTimeFormattedValueSourceFactory))]
    public class UserTimeFormattedValueSourceFactory : IUserTimeFormattedValueSourceFactory
    {
        private readonly IUserOffsetTimeValueSourceFactory _userOffsetTimeValueSourceFactory;
        private readonly IUserOffsetPostfixService _userOffsetPostfixService;

        public UserTimeFormattedValueSourceFactory(IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory, IUserOffsetPostfixService userOffsetPostfixService)
        {
            _userOffsetTimeValueSourceFactory = userOffsetTimeValueSourceFactory;
            _userOffsetPostfixService = userOffsetPostfixService;
        }

        public IValueSourcePerDependency<string> Create(DateTime utcDateTime)
        {
            return new UserTimeFormattedValueSource(utcDateTime, _userOffsetTimeValueSourceFactory, _userOffsetPostfixService);
        }
    }
}
