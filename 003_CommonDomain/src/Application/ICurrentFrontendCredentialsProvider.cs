/*
 * Exposes the current user's credentials and an event raised when they change.
 */
using System;
using Common.Domain.Account;

namespace Common.Domain.Application
{
    public interface ICurrentFrontendCredentialsProvider
    {
        ITraderCredentials CurrentUser { get; }
        event Action CurrentCredentialsChanged;
    }
}
