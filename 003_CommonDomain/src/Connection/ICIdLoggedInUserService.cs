/*
 * Exposes the logged-in user's ICIdUserProfile and raises ProfileUpdated;
 * ICIdMainConnectionStatusProvider builds on it.
 */
using Common.Domain.CId.Account;
using Common.Domain.Repositories;
using System;
using Common.Domain.Repositories.LoggedInUser;

namespace Common.Domain.Connection
{
    public interface ICIdLoggedInUserService
    {
        ICIdUserProfile LoggedInUser { get; }

        event Action ProfileUpdated;
    }
}
