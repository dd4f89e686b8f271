namespace Core.Container.Registration;

using System;

/// <summary>
/// Thrown while registrations are made, for one the container cannot serve.
/// </summary>
public class InvalidRegistrationException : Exception
{
    public InvalidRegistrationException(string message) : base(message)
    {
    }
}
