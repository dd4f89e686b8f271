/*
 * Explicit access levels; an unset value is 0, which reads as FullAccess.
 */
namespace Common.Domain.CId.Account
{
    public enum AccountAccessRights
    {
        FullAccess = 0,
        CloseOnly = 1,
        NoTrading = 2,
        NoLogin = 3
    }
}
