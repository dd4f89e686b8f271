namespace Server
{
    public sealed partial class Data
    {
        /// <summary>E-mail addresses whose owner has not confirmed them yet (the profile says so; J13).</summary>
        public List<string> UnconfirmedEmails { get; set; } = new();
    }

    /// <summary>A message of the user's chat with the broker (J14: the leverage change request).</summary>
    public sealed class ChatMessage
    {
        public long Id { get; set; }
        public string Text { get; set; }
        public DateTime Created { get; set; }
    }
}
