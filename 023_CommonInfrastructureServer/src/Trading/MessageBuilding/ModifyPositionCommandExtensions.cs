/*
 * Chooses the localized result text for a position-modify command from which protection levels it
 * changed. The success text depends on the stop-loss, trailing-stop and take-profit flags, checked
 * in a fixed order. The error text also depends on whether the build is for the Elronex broker.
 */
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Trading.MessageBuilding
{
    public static class ModifyPositionCommandExtensions
    {
        /// <summary>
        /// The first match wins. Both stop loss and take profit give the combined text, then stop
        /// loss or trailing stop, then take profit alone, then the generic text. Because the first
        /// check ignores the trailing flag, a change to trailing stop and take profit with
        /// IsStopLossChanged false still yields the stop-loss-only message.
        /// </summary>
        public static string GetExecutedMessageEx(this Domain.Trading.Modify.IModifyPositionCommand modifyPositionCommand)
        {
            if (modifyPositionCommand.IsStopLossChanged && modifyPositionCommand.IsTakeProfitChanged) //both are changed
            {
                return string.Format(MobileStrings.Trading_YourRequestToSetStopLossAndTakeProfitForPositionWithId_0_WasSuccessfullyPlaced,
                    modifyPositionCommand.PositionId);
            }
            if (modifyPositionCommand.IsStopLossChanged || modifyPositionCommand.IsTrailingStopLossChanged)
            {
                return string.Format(MobileStrings.Trading_YourRequestToSetStopLossForPositionWithId_0_WasSuccessfullyPlaced,
                    modifyPositionCommand.PositionId);
            }
            if (modifyPositionCommand.IsTakeProfitChanged)
            {
                return string.Format(MobileStrings.Trading_YourRequestToSetTakeProfitForPositionWithId_0_WasSuccessfullyPlaced,
                    modifyPositionCommand.PositionId);
            }
            return string.Format(MobileStrings.Trading_ThePositionWithPID_0_WasSuccessfullyModified,
                modifyPositionCommand.PositionId);
        }

        /// <summary>
        /// For non-Elronex builds, any stop-loss or take-profit change gives the generic failure
        /// text with the server's error message. For Elronex builds, a stop-loss change takes
        /// precedence over take profit. When neither flag is set, including a trailing-stop-only
        /// change, the result is the nothing-to-change text.
        /// </summary>
        public static string GetErrorMessageEx(this Domain.Trading.Modify.IModifyPositionCommand modifyPositionCommand, bool isElronexBroker)
        {
            if (modifyPositionCommand.IsTakeProfitChanged || modifyPositionCommand.IsStopLossChanged)
            {
                if (!isElronexBroker)
                {
                    return string.Format(MobileStrings.Trading_YourRequestToModifyPosition_0_FailedWithError_1_, modifyPositionCommand.PositionId, modifyPositionCommand.ServerErrorMessage);
                }

                if (modifyPositionCommand.IsStopLossChanged)
                {
                    return string.Format(MobileStrings.Trading_TheStopLossOfThePositionWithID_0_WasNotModified,
                        modifyPositionCommand.PositionId);
                }

                if (modifyPositionCommand.IsTakeProfitChanged)
                {
                    return string.Format(MobileStrings.Trading_TheTakeProfitOfThePositionWithID_0_WasNotModified,
                          modifyPositionCommand.PositionId);
                }

            }
            return string.Format(MobileStrings.ModifyOrderCommand_NothingToChange);
        }
    }
}
