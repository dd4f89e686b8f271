/*
 * A parameterless event, so handlers must look up the newly switched account themselves.
 */
using System;

namespace Common.Domain.Account
{
    public interface ITradingAccountSwitchedEventSource
    {
        event Action AccountSwitched;
    }
}
