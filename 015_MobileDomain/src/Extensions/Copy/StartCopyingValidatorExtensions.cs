/*
 * Tells whether a start-copy validator's violated rules include a given rule kind. It returns
 * false when no rules are violated and true as soon as one rule matches.
 */
using System.Linq;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;

namespace Mobile.Domain.Extensions.Copy
{
    public static class StartCopyingValidatorExtensions
    {
        public static bool IsRuleViolated(this ICanStartCopyValidator canStartCopyValidator, StartCopyRuleKind startCopyRuleKind)
        {
            return canStartCopyValidator.ViolatedRules.Any(r => r.RuleKind == startCopyRuleKind);
        }
    }
}
