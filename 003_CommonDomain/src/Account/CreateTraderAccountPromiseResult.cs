/*
 * Carries the outcome of creating a trader account as a ServerResult. A success holds an auth
 * token and the new account, and a failure holds only an Error. The constructors are private, so
 * instances come only from SuccessResult or Fail.
 */
using System;
using Common.Domain.Connection;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Promises;

namespace Common.Domain.Account
{
public class CreateTraderAccountPromiseResult : ServerResult
{
    private CreateTraderAccountPromiseResult(String authToken, ICIdTraderAccount cIdTraderAccount) : base(true, null)
    {
        AuthToken = authToken;
        ICIdTraderAccount = cIdTraderAccount;
    }

    private CreateTraderAccountPromiseResult(Error error) : base(false, error)
    {
    }

    /// <summary>
    /// Null on a failed result.
    /// </summary>
    public string AuthToken { get; }
    public ICIdTraderAccount ICIdTraderAccount { get; }

    public static CreateTraderAccountPromiseResult SuccessResult(String authToken, ICIdTraderAccount cIdTraderAccount)
    {
        return new CreateTraderAccountPromiseResult(authToken, cIdTraderAccount);
    }

    public static CreateTraderAccountPromiseResult Fail(Error error)
    {
        return new CreateTraderAccountPromiseResult(error);
    }
}
}
