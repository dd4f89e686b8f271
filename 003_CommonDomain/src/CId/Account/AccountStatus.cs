/*
 * Explicit statuses; an unset value is 0, which reads as Deleted.
 */
namespace Common.Domain.CId.Account
{
    public enum AccountStatus
    {
        Deleted = 0,
        Active = 1,
        Inactive = 2,
        Created = 3
    }
}
