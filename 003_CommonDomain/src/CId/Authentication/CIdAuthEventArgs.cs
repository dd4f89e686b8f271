namespace Common.Domain.CId.Authentication
{
    /// <summary> Event arguments containing details about a user's sucessful authentication against the C-ID server. </summary>
    public class CIdAuthEventArgs
    {
        /// <summary>Create a CIdAuthEventArgs</summary>
        public CIdAuthEventArgs(string oneTimeAuthToken, CIdAuthMethod authMethod, string clientAgent, long userId, string email, string preferredLanguage, bool isFirstAuthentication)
        {
            // All values are stored as given; no argument is validated.
            OneTimeAuthToken = oneTimeAuthToken;
            AuthMethod = authMethod;
            ClientAgent = clientAgent;
            UserId = userId;
            Email = email;
            PreferredLanguage = preferredLanguage;
            IsFirstAuthentication = isFirstAuthentication;
        }


        /// <summary>Gets a one-off authentication token that can be used to authenticate with the Trading service via the Finance-Connection-Protocol.</summary>
        public string OneTimeAuthToken { get; }

        /// <summary>Gets details about the method used by the user to authenticate with the C-ID service.</summary>
        public CIdAuthMethod AuthMethod { get; }

        /// <summary>Gets the User-Agent HTTP header sent to the C-ID server.</summary>
        public string ClientAgent { get; }

        /// <summary>Gets a unique user id representing a user key within the C-ID system, which does not change when a user's C-ID is updated.</summary>
        public long UserId { get; }

        /// <summary>Gets the user's C-ID as an email address.</summary>
        public string Email { get; }

        /// <summary>Gets the user's preferred language.</summary>
        public string PreferredLanguage { get; }

        /// <summary>Determines if the user is authenticating with C-ID for the first time.</summary>
        public bool IsFirstAuthentication { get; }
    }
}
