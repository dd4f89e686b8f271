namespace Android.Accounts
{
    public class AuthenticatorException : Android.Util.AndroidException
    {
        /// <summary>
        /// Only the message constructor exists; Android also offers parameterless and cause-taking
        /// ones.
        /// </summary>
        public AuthenticatorException(string message)
            : base(message)
        {
        }
    }
}
