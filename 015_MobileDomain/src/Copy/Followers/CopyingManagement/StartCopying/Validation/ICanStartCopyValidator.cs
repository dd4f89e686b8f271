/*
 * Reports whether copying can start and which rules are violated; Updated signals changes, and the
 * validator is disposable.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    public interface ICanStartCopyValidator : IDisposable
    {
        bool CanStartCopy { get; }
        IReadOnlyCollection<IStartCopyRule> ViolatedRules { get; }
        event Action Updated;
    }
}
