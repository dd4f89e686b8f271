namespace Server
{
    public sealed partial class Data
    {
        /// <summary>E-mail addresses whose owner has not confirmed them yet (the profile says so).</summary>
        public List<string> UnconfirmedEmails { get; set; } = new();
        /// <summary>Users with a profile (KYC) at the broker: e-mail to the profile's status as the hub sends it (0 draft, 1 submitted, 2 validated, ...).</summary>
        public Dictionary<string, int> KycStatuses { get; set; } = new(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>A message of the user's chat with the broker (such as the leverage change request), with the file it carries.</summary>
    public sealed class ChatMessage
    {
        public long Id { get; set; }
        public string Text { get; set; }
        public DateTime Created { get; set; }
        public ChatFile File { get; set; }
    }

    /// <summary>A file the user attaches to a chat message: its name and size as the upload started, and the content uploaded so far.</summary>
    public sealed class ChatFile
    {
        public long Id { get; set; }
        public long UserId { get; set; }
        public string Name { get; set; }
        public long Size { get; set; }
        public byte[] Content { get; set; } = [];
    }
}
