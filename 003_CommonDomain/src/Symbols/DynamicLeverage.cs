/*
 * A leverage scheme that can be refreshed in place from another instance. UpdateFrom raises
 * Updated once it has replaced all values.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// A named leverage scheme; the translator fills Tiers after construction.
    /// </summary>
    public class DynamicLeverage : IDynamicLeverage
    {
        public DynamicLeverage(long id, string name, string description)
        {
            // Only the id stays fixed; UpdateFrom never changes it.
            Id = id;
            Name = name;
            Description = description;
            // Starts empty, so Tiers is never null.
            Tiers = new List<DynamicLeverageTier>();
        }

        public long Id { get; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public IList<DynamicLeverageTier> Tiers { get; private set; }

        public event Action Updated;

        public void UpdateFrom(IDynamicLeverage other)
        {
            Name = other.Name;
            Description = other.Description;
            // A new list is built, so later additions to or removals from other.Tiers do not show
            // up in this scheme.
            Tiers = new List<DynamicLeverageTier>(other.Tiers);
            Updated.Raise();
        }
    }
}
