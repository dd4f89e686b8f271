/*
 * Journal entry: a message with its UTC time.
 */
using System;

namespace Common.Domain.Journal
{
    public interface IJournalItem
    {
        DateTime UtcTime { get; }

        string Message { get; }
    }
}
