/*
 * Shows a popup that follows one trade command. The starting state is mapped from the command's
 * state at construction, and the caption and description are read from the command each time. If
 * that state is not final, the popup subscribes to the command's Done and Error events. The first
 * of these to fire detaches both handlers and moves the popup to its final state before it fades
 * out. Done maps the command's current state, while Error always gives the error state.
 */
namespace Common.ViewModels.PopupNotifications
{
    using System;
    using Common.Domain.PopupNotifications;
    using Common.Domain.Trading;
    using Common.Domain.Trading.Commands;
    using Common.ViewModels.Notifications;
    using Core.Container.Attributes;

    /// <summary>
    /// Implementation of the popup notification based on trade command.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ITradeCommandNotification), typeof(ITwoStatePopupNotification), typeof(IPopupNotification))]
    public class TradeCommandPopupNotification : TwoStatePopupNotificationBase, ITradeCommandNotification, IPopupNotification
    {
        public TradeCommandPopupNotification(IPopupNotificationService popupNotificationService, ITradeCommand command)
            : base(popupNotificationService, ConvertToNotificationState(command.State))
        {
            Command = command;

            // A command that is already finished when the popup is built gets no handlers, so the
            // popup keeps the state mapped here.
            if (!State.IsFinalState())
            {
                SubscribeCommand();
            }
        }

        public override string Caption => Command.Caption;

        public override string Description => Command.Message;

        public ITradeCommand Command { get; }

        /// <summary>
        /// PartialFill shows as partial, while Rejected and Error show as errors. Any other state
        /// throws, and that includes the constructor.
        /// </summary>
        private static PopupNotificationState ConvertToNotificationState(TradeCommandState state)
        {
            switch (state)
            {
                case TradeCommandState.InProgress:
                    return PopupNotificationState.InProgress;
                case TradeCommandState.Complete:
                    return PopupNotificationState.Success;
                case TradeCommandState.PartialFill:
                    return PopupNotificationState.Partial;
                case TradeCommandState.Rejected:
                case TradeCommandState.Error:
                    return PopupNotificationState.Error;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }

        private void OnCommandDone(ITradeCommand tradeCommand)
        {
            // The state is read from Command rather than from the tradeCommand argument.
            OnCommandFinished(ConvertToNotificationState(Command.State));
        }

        private void OnCommandError(object sender, OrderErrorEventArgs e)
        {
            OnCommandFinished(PopupNotificationState.Error);
        }

        private void OnCommandFinished(PopupNotificationState popupNotificationState)
        {
            // Both handlers are removed before the state changes, so a later Done or Error from
            // the same command cannot move the popup again.
            UnsubscribeCommand();
            ChangeStateAndFadeOut(popupNotificationState);
        }

        private void SubscribeCommand()
        {
            Command.Done += OnCommandDone;
            Command.Error += OnCommandError;
        }

        private void UnsubscribeCommand()
        {
            Command.Done -= OnCommandDone;
            Command.Error -= OnCommandError;
        }
    }
}
