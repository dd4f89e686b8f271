/*
 * Signals that startup deep-link handling found no account; the startup handler catches it and
 * opens the app instead of following the link.
 */
using System;

namespace Mobile.Infrastructure.Bootstrapper
{
    internal class AccountNotFoundStartupException : Exception
    {
        public AccountNotFoundStartupException(string message)
            : base(message)
        {
        }

        public AccountNotFoundStartupException(Exception innerException)
            : base(string.Empty, innerException)
        {
        }
    }
}
