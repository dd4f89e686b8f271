/*
 * One start-copy rule, identified by its kind, with a current result and update notifications.
 */
using Common.Domain.Equality;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public interface IStartCopyRule : INotifyUpdated
    {
        StartCopyRuleKind RuleKind { get; }
        RuleResult Result { get; }
    }
}
