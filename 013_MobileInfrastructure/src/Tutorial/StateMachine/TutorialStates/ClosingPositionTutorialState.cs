/*
 * Waits in the ClosingPosition step until a popup notification is removed, and then moves on. The
 * handler is attached to the notification aggregator in the constructor and detached in Dispose.
 * The removed notification is not examined.
 */
using System;
using Common.Domain.PopupNotifications;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Mobile.ViewModels.Notifications;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Step ClosingPosition. The first popup notification removed for any reason moves to
    /// ProfitLossAddedToBalance.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IClosingPositionTutorialState))]
    public class ClosingPositionTutorialState : TutorialStateBase, IClosingPositionTutorialState
    {
        private readonly IMobileNotificationAggregator _notificationAggregator;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        public ClosingPositionTutorialState(
            IDevFailService devFailService,
            IMobileNotificationAggregator notificationAggregator,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
            : base(TutorialStep.ClosingPosition)
        {
            _notificationAggregator = notificationAggregator;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;

            _notificationAggregator.Removed += OnNotificationRemoved;
        }

        /// <summary>
        /// Zero, not null. An absolute increase applies here but adds nothing to the bar.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => 0;

        public override double? PercentProgressBarValueIncrease => null;

        /// <summary>
        /// The notification argument is ignored, so whichever notification is removed first
        /// triggers the move.
        /// </summary>
        private void OnNotificationRemoved(IPopupNotification obj)
        {
            _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.ProfitLossAddedToBalance);
        }

        public override void Dispose()
        {
            // Detached before base.Dispose so that a later notification removal cannot move the
            // tutorial again.
            _notificationAggregator.Removed -= OnNotificationRemoved;
            
            base.Dispose();
        }
    }
}
