namespace Server
{
    public sealed partial class User
    {
        /// <summary>The user has accepted the licence agreement (EULA); one who has not is asked to after signing in.
        /// True unless the data says otherwise; a user who signs up has accepted nothing yet.</summary>
        public bool EulaAccepted { get; set; } = true;
    }
}
