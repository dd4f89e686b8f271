namespace Server
{
    public sealed partial class Data
    {
        /// <summary>E-mail addresses whose owner has not confirmed them yet (the profile says so; J13).</summary>
        public List<string> UnconfirmedEmails { get; set; } = new();
    }
}
