/*
 * Tells whether a login is a known phone trading login and signals when the set of such logins
 * changes.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Account
{
public interface IKnownPhoneTradingLoginsStorage : IReadyStatusProvider
{
    bool IsPhoneTradingLogin(long login);

    event Action LoginsChanged;
}
}
