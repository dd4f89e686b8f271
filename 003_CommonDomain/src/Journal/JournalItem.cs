/*
 * A journal entry whose UTC time and message are fixed at construction; the time's Kind is not
 * checked.
 */
using System;

namespace Common.Domain.Journal
{
    public class JournalItem : IJournalItem
    {
        public JournalItem(DateTime utcTime, string message)
        {
            UtcTime = utcTime;
            Message = message;
        }

        public DateTime UtcTime { get; }

        public string Message { get; }
    }
}
