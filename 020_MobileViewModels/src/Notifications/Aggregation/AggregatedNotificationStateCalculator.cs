/*
 * Reduces an array of popup notification states to a single state by fixed priority. Any Error
 * wins. Failing that, any of InProgress, Success, Partial, Information or Opened yields Opened,
 * then Closing, then Closed. If only Hidden states remain, the result is Hidden. An empty array
 * yields Closed, and the class is exported as one shared instance.
 */
using Common.Domain.PopupNotifications;
using Core.Container.Attributes;
using System;
using System.Linq;

namespace Mobile.ViewModels.Notifications.Aggregation
{
    [Export(InstanceKind.Single, typeof(IAggregatedNotificationStateCalculator))]
    public class AggregatedNotificationStateCalculator : IAggregatedNotificationStateCalculator
    {
        public PopupNotificationState Calculate(PopupNotificationState[] states)
        {
            // Empty input counts as Closed. This is also what the queue and the panel report when
            // they hold nothing.
            if (!states.Any())
            {
                return PopupNotificationState.Closed;
            }

            var hasErrors = false;
            var hasHasOpenedStates = false;
            var hasClosingStates = false;
            var hasClosedState = false;

            // The loop only sets flags, so the order of states in the array does not matter. For
            // example, [Hidden, Closing, Success] yields Opened.
            foreach (var popupNotificationState in states)
            {
                switch (popupNotificationState)
                {
                    case PopupNotificationState.Error:
                        hasErrors = true;
                        break;
                    case PopupNotificationState.InProgress:
                    case PopupNotificationState.Success:
                    case PopupNotificationState.Partial:
                    case PopupNotificationState.Information:
                    case PopupNotificationState.Opened:
                        hasHasOpenedStates = true;
                        break;
                    case PopupNotificationState.Closing:
                        hasClosingStates = true;
                        break;
                    case PopupNotificationState.Closed:
                        hasClosedState = true;
                        break;
                    // Hidden sets no flag, so it decides the result only when every element is
                    // Hidden.
                    case PopupNotificationState.Hidden:
                        break;
                    default:
                        // Any enum value without a case here throws, so a new
                        // PopupNotificationState member needs a case before it can reach this
                        // method.
                        throw new ArgumentOutOfRangeException();
                }
            }

            if (hasErrors)
            {
                return PopupNotificationState.Error;
            }

            if (hasHasOpenedStates)
            {
                return PopupNotificationState.Opened;
            }

            if (hasClosingStates)
            {
                return PopupNotificationState.Closing;
            }

            if (hasClosedState)
            {
                return PopupNotificationState.Closed;
            }

            return PopupNotificationState.Hidden;
        }
    }
}
