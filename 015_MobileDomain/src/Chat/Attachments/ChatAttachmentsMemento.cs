/*
 * Persisted root memento holding attachment entries as a string-to-string dictionary, empty by
 * default.
 */
using System.Collections.Generic;
using Common.Domain.Persistence;

namespace Mobile.Domain.Chat.Attachments
{
    public class ChatAttachmentsMemento : IRootMemento
    {
        public Dictionary<string, string> Attachments { get; set; } = new Dictionary<string, string>();
    }
}
