using System;
using Core.Container.Attributes;

namespace Common.Domain.Journal
{
    /// <summary>
    /// Stamps each entry with the current UTC time.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IJournalItemFactory))]
    public class JournalItemFactory : IJournalItemFactory
    {
        public IJournalItem Create(string message)
        {
            return new JournalItem(DateTime.UtcNow, message);
        }
    }
}
