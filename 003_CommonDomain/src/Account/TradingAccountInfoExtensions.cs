/*
 * Formats an account as its environment label, a space and then its login number.
 */
using System;

namespace Common.Domain.Account
{
public static class TradingAccountInfoExtensions
{
    public static String ToLocalizedString(this ITradingAccountInfo tradingAccountInfo)
    {
        return String.Format("{0} {1}", tradingAccountInfo.Type.ToLocalizedString(), tradingAccountInfo.Login);
    }
}
}
