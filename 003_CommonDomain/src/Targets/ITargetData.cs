/*
 * Declares the settable raw fields of a target, which ITarget.Update takes in to refresh an
 * existing target.
 */
using System;

namespace Common.Domain.Targets
{
    public interface ITargetData
    {
        string SymbolAlias { get; set; }

        DateTime UtcPublishTime { get; set; }

        decimal[] ResistanceLevels { get; set; }

        decimal[] SupportLevels { get; set; }

        decimal Pivot { get; set; }

        TargetStory Story { get; set; }

        string ImageUrl { get; set; }
    }
}
