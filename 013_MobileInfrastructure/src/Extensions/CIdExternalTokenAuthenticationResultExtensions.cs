using Common.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Extensions
{
    public static class CIdExternalTokenAuthenticationResultExtensions
    {
        /// <summary>
        /// The outcome, the error of a failure and the user of a success; never a token.
        /// </summary>
        public static string FormatForLog(this CIdExternalTokenAuthenticationResult result)
        {
            return result.Succeed
                ? $"Succeed, UserId: {result.Profile?.UserId}, IsNewlyCreated: {result.IsNewlyCreated}"
                : $"Failed, Error: {result.Error}";
        }
    }
}
