/*
 * Exposes the current user's credentials and signals when they change.
 */
using System;
using Common.Domain.Account;

namespace Common.Domain.User
{
    public interface ICurrentCredentialsProvider
    {
        ITraderCredentials CurrentUser { get; }
        event Action CurrentCredentialsChanged;
    }
}
