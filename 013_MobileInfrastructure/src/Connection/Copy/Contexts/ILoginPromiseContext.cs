/*
 * Holds the non-null promise tied to the result of a token authentication.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Connection.Copy.Contexts
{
    public interface ILoginPromiseContext
    {

	    [NotNull]
	    Promise<CIdTokenAuthenticationResult> LoginPromise { get; }
    }
}
