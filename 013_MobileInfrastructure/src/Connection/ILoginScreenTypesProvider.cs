/*
 * Supplies the view model types used for the login and sign-up screens.
 */
using System;

namespace Mobile.Infrastructure.Connection
{
    public interface ILoginScreenTypesProvider
    {
        Type LoginViewModelType { get; }
        Type SignUpViewModelType { get; }
    }
}
