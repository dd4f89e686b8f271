/*
 * Turns a UTC time into display text by chaining an inner user-offset time source with the postfix
 * service. It invalidates when the postfix changes, or when the inner source invalidates, which
 * covers offset changes. CalculateValue reads the shifted time, formats it and appends the
 * postfix. Dispose detaches both subscriptions and disposes the inner source, which this object
 * created and owns.
 */
using Core.Framework.Extension.Threading;
using Common.Domain.ValueSources;
using Common.ViewModels.UserTimeOffset;
using System;

namespace Mobile.ViewModels.ValueSources
{
    public class UserTimeFormattedValueSource : ValueSourcePerDependency<string>, IUserOffsetPostfixChangedEventListener
    {
        private readonly IUserOffsetPostfixService _userOffsetPostfixService;
        private readonly IValueSourcePerDependency<DateTime?> _userTimeValueSource;

        public UserTimeFormattedValueSource(DateTime utcDateTime, IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory, IUserOffsetPostfixService userOffsetPostfixService)
            : base(ThreadKind.Main)
        {
            _userOffsetPostfixService = userOffsetPostfixService;
            _userTimeValueSource = userOffsetTimeValueSourceFactory.CreateValueSource(utcDateTime);

            _userOffsetPostfixService.PostfixChangedEvent.AddListener(this, true);
            _userTimeValueSource.Invalidated += OnUserTimeValueSourceInvalidated;
        }

        public void OnUserOffsetPostfixChanged()
        {
            Invalidate();
        }

        private void OnUserTimeValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            var outDateTime = _userTimeValueSource.Value;
            if (!outDateTime.HasValue) return String.Empty;

            // The pattern is day first, with two-digit fields and a 24-hour clock. Because no
            // format provider is passed, the '/' characters become the current culture's date
            // separator.
            var outTime = outDateTime.Value.ToString("dd/MM/yyyy HH:mm:ss");
            return _userOffsetPostfixService.AddOffsetPostfix(outTime);
        }

        public override void Dispose()
        {
            _userOffsetPostfixService.PostfixChangedEvent.RemoveListener(this);

            _userTimeValueSource.Invalidated -= OnUserTimeValueSourceInvalidated;
            _userTimeValueSource.Dispose();

            base.Dispose();
        }
    }
}
