/*
 * Display and lookup helpers for trader credentials that all accept null, returning an empty
 * string or the supplied default.
 */
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events
{
	public static class TraderCredentialsExtensions
	{
		public static string GetAccountText(this ITraderCredentials traderCredentials)
		{
			if (traderCredentials == null)
			{
				return string.Empty;
			}

			// With an environment, the text is its non-localized name, a space, then the login;
			// without one, it is the login alone.
			return traderCredentials.EnvironmentType.HasValue
				? $"{traderCredentials.EnvironmentType.Value.ToNonLocalizedString()} {traderCredentials.Login}"
				: traderCredentials.Login.ToString();
		}

		public static string GetEnvironmentAndLoginFormatted(this ITraderCredentials traderCredentials, string separator = " - ")
		{
			if (traderCredentials == null)
			{
				return string.Empty;
			}

			// Like GetAccountText, but the separator is configurable. With environment text E and
			// login 123, the default separator gives "E - 123".
			return traderCredentials.EnvironmentType.HasValue
				? $"{traderCredentials.EnvironmentType.Value.ToNonLocalizedString()}{separator}{traderCredentials.Login}"
				: traderCredentials.Login.ToString();
		}

		public static EnvironmentType GetEnvironmentTypeOrDefault(this ITraderCredentials traderCredentials, EnvironmentType @default = EnvironmentType.Unknown)
		{
			// The default is returned both when the credentials are null and when EnvironmentType
			// has no value.
			return traderCredentials?.EnvironmentType ?? @default;
		}
	}
}
