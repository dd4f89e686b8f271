/*
 * Decides whether a failed sign-in should wipe saved credentials: yes when the error code matches
 * a common auth error type or the string form of the account-not-authorized code.
 */
using System.Linq;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Core.Connection.Protobuf.Common;

namespace Common.Infrastructure.Server.Connection.CId.Authentication
{
	public class ElronexCIdAuthCredentialsResetChecker : ICIdAuthCredentialsResetChecker
	{
		#region ICIdAuthCredentialsResetChecker implementation

		/// <summary>
		/// Exact string comparison against ErrorCode; the list is rebuilt on each call.
		/// </summary>
		public bool ShouldResetCredentials(Error error)
		{
			// credentials should be deleted in case of any of these errors
			return AuthErrorTypes.GetCommonAuthErrorTypes()
				.Concat(new[]
				{
					ProtoErrorCode.ProtoOAAccountNotAuthorized.ToString()
				})
				.Contains(error.ErrorCode);
		}

		#endregion
	}
}
