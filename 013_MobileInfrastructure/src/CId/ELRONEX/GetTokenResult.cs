/*
 * A server result that also carries a token string, next to the success flag and error held by the
 * base class.
 */
using Common.Connection.Connection;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Mobile.Infrastructure.CId.ELRONEX
{
	public class GetTokenResult : ServerResult
	{
		public string Token { get; }

		public GetTokenResult(bool succeed, Error error, string token) : base(succeed, error)
		{
			Token = token;
		}
	}
}
