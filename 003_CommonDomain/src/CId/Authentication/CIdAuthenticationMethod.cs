/*
 * Values start at 2, so a default 0 matches no named member.
 */
namespace Common.Domain.CId.Authentication
{
    public enum CIdAuthenticationMethod
    {
        None = 2,
        AuthToken = 3,
    }
}
