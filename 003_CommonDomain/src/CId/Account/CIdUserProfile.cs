/*
 * Holds a signed-in user's profile, including the auth token. UserId is fixed at construction, and
 * every other field is replaced together by Update.
 */
using System;

namespace Common.Domain.CId.Account
{
	public class CIdUserProfile : ICIdUserProfile
	{
		public CIdUserProfile(
			long userId,
			string email,
			string nickname,
			string authToken,
			bool isEmailConfirmed,
			DateTime registrationDateInUtc)
		{
			UserId = userId;
			Email = email;
			Nickname = nickname;
			AuthToken = authToken;
			IsEmailConfirmed = isEmailConfirmed;
			RegistrationDateInUtc = registrationDateInUtc;
		}

		public long UserId { get; }

		public string Email { get; private set; }

		public string Nickname { get; private set; }

		public string AuthToken { get; private set; }

		public bool IsEmailConfirmed { get; private set; }

		public DateTime RegistrationDateInUtc { get; private set; }

		/// <summary>
		/// Overwrites all fields except UserId without comparing the two ids, and raises no
		/// notification.
		/// </summary>
		public void Update(CIdUserProfile newProfile)
		{
			Email = newProfile.Email;
			Nickname = newProfile.Nickname;
			AuthToken = newProfile.AuthToken;
			IsEmailConfirmed = newProfile.IsEmailConfirmed;
			RegistrationDateInUtc = newProfile.RegistrationDateInUtc;
		}
	}
}
