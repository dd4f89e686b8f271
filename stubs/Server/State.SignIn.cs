namespace Server
{
    /// <summary>Password resets sent and licence agreements accepted.</summary>
    public sealed partial class State
    {
        private readonly List<string> _passwordResetsSent = new();

        /// <summary>Sends a reset link to the user with that e-mail or nickname; null (nothing sent) for none.</summary>
        public User SendPasswordReset(string emailOrNickname)
        {
            lock (_lock)
            {
                var user = FindUserByLogin(emailOrNickname);
                if (user != null)
                {
                    _passwordResetsSent.Add(user.Email);
                }
                return user;
            }
        }

        public bool HasAcceptedEula(User user)
        {
            lock (_lock)
            {
                return user.EulaAccepted;
            }
        }

        public void AcceptEula(User user)
        {
            lock (_lock)
            {
                user.EulaAccepted = true;
            }
        }
    }
}
