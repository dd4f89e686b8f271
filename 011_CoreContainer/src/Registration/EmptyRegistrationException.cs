/*
 * Thrown when a service has no usable source; keeps the missing service type for whoever catches
 * it.
 */
namespace Core.Container.Registration;

using System;

public class EmptyRegistrationException : RuntimeContainerException
{
    public EmptyRegistrationException(Type missingService, string message) : base(message)
    {
        MissingService = missingService;
    }

    public Type MissingService { get; }
}
