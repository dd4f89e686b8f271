/*
 * Ready-status service that raises an event when the local credentials have been updated.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Account
{
public interface ILocalCredentialsAutomaticUpdatingService : IReadyStatusProvider
{
    event Action LocalCredentialsUpdated;
}
}
