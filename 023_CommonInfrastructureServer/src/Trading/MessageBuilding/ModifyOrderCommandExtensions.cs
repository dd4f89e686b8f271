/*
 * Chooses the success text shown after a pending order has been modified. The template is picked
 * by the exact set of changed fields recorded on the command, then formatted with the order id.
 * The lookup depends on ModifiedOrderFields comparing by value, since every key is a new instance
 * built in the initializer.
 */
using System.Collections.Generic;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Modify;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Trading.MessageBuilding
{
    internal static class ModifyOrderCommandExtensions
    {
        /// <summary>
        /// Covers every non-empty combination of four flags: stop loss, take profit, entry price
        /// and expiration date. That is four singles, six pairs, four triples and the full set,
        /// fifteen keys in all. A key matches only when every flag of the command's ModifiedFields
        /// agrees with it. For example, changing stop loss and expiration date together picks the
        /// StopLossAndExpirationDate template. A flag set that is not listed here, such as one with
        /// nothing changed, gets the generic fallback instead.
        /// </summary>
        private static readonly Dictionary<ModifiedOrderFields, string> _successTemplates = new Dictionary<ModifiedOrderFields, string>
        {
            [new ModifiedOrderFields(isStopLossChanged: true)] = MobileStrings.Trading_TheStopLossOfTheOrderWithId_0_WasSuccessfullyModified,
            [new ModifiedOrderFields(isTakeProfitChanged: true)] = MobileStrings.Trading_TheTakeProfitOfTheOrderWithId_0_WasSuccessfullyModified,
            [new ModifiedOrderFields(isEntryPriceChanged: true)] = MobileStrings.Trading_TheEntryPriceOfTheOrderWithId_0_WasSuccessfullyModified,
            [new ModifiedOrderFields(isExpirationDateChanged: true)] = MobileStrings.Trading_TheExpirationDateOfTheOrderWithId_0_WasSuccessfullyModified,

            [new ModifiedOrderFields(isStopLossChanged: true, isTakeProfitChanged: true)] = MobileStrings.Trading_TheStopLossAndTakeProfitOfTheOrderWithId_0_WereSuccessfullyModified,
            [new ModifiedOrderFields(isStopLossChanged: true, isEntryPriceChanged: true)] = MobileStrings.Trading_TheStopLossAndEntryPriceOfTheOrderWithId_0_WereSuccessfullyModified,
            [new ModifiedOrderFields(isStopLossChanged: true, isExpirationDateChanged: true)] = MobileStrings.Trading_TheStopLossAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified,
            [new ModifiedOrderFields(isTakeProfitChanged: true, isEntryPriceChanged: true)] = MobileStrings.Trading_TheTakeProfitAndEntryPriceOfTheOrderWithId_0_WereSuccessfullyModified,
            [new ModifiedOrderFields(isTakeProfitChanged: true, isExpirationDateChanged: true)] = MobileStrings.Trading_TheTakeProfitAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified,
            [new ModifiedOrderFields(isEntryPriceChanged: true, isExpirationDateChanged: true)] = MobileStrings.Trading_TheEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified,

            [new ModifiedOrderFields(isStopLossChanged: true, isTakeProfitChanged: true, isEntryPriceChanged: true)] = MobileStrings.Trading_TheStopLossAndTakeProfitAndEntryPriceOfTheOrderWithId_0_WereSuccessfullyModified,
            [new ModifiedOrderFields(isStopLossChanged: true, isTakeProfitChanged: true, isExpirationDateChanged: true)] = MobileStrings.Trading_TheStopLossAndTakeProfitAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified,
            [new ModifiedOrderFields(isStopLossChanged: true, isEntryPriceChanged: true, isExpirationDateChanged: true)] = MobileStrings.Trading_TheStopLossAndEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified,
            [new ModifiedOrderFields(isTakeProfitChanged: true, isEntryPriceChanged: true, isExpirationDateChanged: true)] = MobileStrings.Trading_TheTakeProfitAndEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified,

            [new ModifiedOrderFields(isStopLossChanged: true, isTakeProfitChanged: true, isEntryPriceChanged: true, isExpirationDateChanged: true)] = MobileStrings.Trading_TheStopLossAndTakeProfitAndEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified
        };

        /// <summary>
        /// Looks up the template by the command's ModifiedFields and fills {0} with the order id;
        /// when no key matches, the generic order-modified text passed as the default is used.
        /// </summary>
        public static string GetExecutedMessageEx(this IModifyOrderCommand modifyOrderCommand)
        {
            return string.Format(
                _successTemplates.GetItemOrDefault(modifyOrderCommand.ModifiedFields, MobileStrings.Trading_TheOrderWithID_0_WasSuccessfullyModified), 
                modifyOrderCommand.OrderId);
        }
    }
}
