/*
 * User profile with id, email, nickname, auth token, confirmation flag and UTC registration date;
 * Update takes the concrete CIdUserProfile type, not this interface.
 */
using System;

namespace Common.Domain.CId.Account
{
    public interface ICIdUserProfile
    {
        long UserId { get; }
        string Email { get; }
        string Nickname { get; }

        string AuthToken { get; }

        bool IsEmailConfirmed { get; }

        DateTime RegistrationDateInUtc { get; }

        void Update(CIdUserProfile newProfile);
    }
}
