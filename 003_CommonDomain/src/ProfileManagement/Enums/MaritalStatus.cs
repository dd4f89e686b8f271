/*
 * Four marital status answers, valued 0 to 3 in declaration order.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum MaritalStatus
    {
        Married,
        MarriedWithKids,
        SingleParent,
        Single
    }
}
