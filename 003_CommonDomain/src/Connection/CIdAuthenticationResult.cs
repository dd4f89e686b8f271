/*
 * Server result for a CId authentication. The Error constructor yields a failure, while the
 * parameterless constructor and CreateSuccess both yield success with a null Error.
 */
using Common.Domain.Connection.Promises;

namespace Common.Domain.Connection
{
    public class CIdAuthenticationResult : ServerResult
    {
        public CIdAuthenticationResult(Error error)
            : base(error)
        {
        }

        public CIdAuthenticationResult()
            : base(true, null)
        {
        }

        public static CIdAuthenticationResult CreateSuccess()
        {
            return new CIdAuthenticationResult();
        }
    }
}
