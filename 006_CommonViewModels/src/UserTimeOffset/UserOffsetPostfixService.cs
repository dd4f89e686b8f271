/*
 * Keeps a "UTC" plus formatted offset string in step with the user's time offset, and tells
 * listeners when it changes through both a plain event and a listener collection.
 */
using System;
using Common.Domain.Application.Events;
using Core.Container.Attributes;
using Common.Domain.User;
using Core.Framework.Extension.Extensions;

namespace Common.ViewModels.UserTimeOffset
{
    [Export(InstanceKind.Single, typeof(IUserOffsetPostfixService))]
    public class UserOffsetPostfixService : IUserOffsetPostfixService
    {
        private readonly IUserTimeOffsetService _userTimeOffsetService;
        private readonly Domain.Application.Events.Event<IUserOffsetPostfixChangedEventListener> _postfixChangedEvent = new Domain.Application.Events.Event<IUserOffsetPostfixChangedEventListener>();


        public UserOffsetPostfixService(IUserTimeOffsetService userTimeOffsetService)
        {
            _userTimeOffsetService = userTimeOffsetService;
            // Subscribes first and then computes the postfix, so OffsetPostfix is already set when
            // the constructor returns.
            _userTimeOffsetService.TimeOffsetChanged += OnUserTimeOffsetChanged;
            UpdateOffsetPostfix();
        }

        public event Action PostfixChanged;

        public IEvent<IUserOffsetPostfixChangedEventListener> PostfixChangedEvent => _postfixChangedEvent;

        public string OffsetPostfix { get; private set; }

        /// <summary>
        /// Appends the current postfix in parentheses, so "Open" becomes "Open (" + OffsetPostfix +
        /// ")".
        /// </summary>
        public string AddOffsetPostfix(string text)
        {
            return $"{text} ({OffsetPostfix})";
        }

        private void UpdateOffsetPostfix()
        {
            OffsetPostfix = $"UTC{_userTimeOffsetService.UserTimeOffset.GetFormattedOffset()}";
        }

        private void OnUserTimeOffsetChanged()
        {
            // The postfix is updated before either notification, so every listener reads the new
            // value.
            UpdateOffsetPostfix();
            PostfixChanged.Raise();
            _postfixChangedEvent.ForEachListener(l => l.OnUserOffsetPostfixChanged());
        }

        public void Dispose()
        {
            _userTimeOffsetService.TimeOffsetChanged -= OnUserTimeOffsetChanged;
        }
    }
}
