/*
 * Callbacks for ITradingAccountInfo.AccessRightsOrRiskChanged, one for each property that can
 * change.
 */
namespace Common.Domain.Account
{
    public interface ITradingAccountInfoAccessRightsAndRiskListener
    {
        void AccessRightsChanged();
        void IsLimitedRiskChanged();
    }
}
