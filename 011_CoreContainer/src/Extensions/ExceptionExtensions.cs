/*
 * Walks the InnerException chain starting at the given exception and returns the first
 * EmptyRegistrationException found. That may be the starting exception itself, or null when none
 * exists.
 */
using Core.Container.Registration;
using JetBrains.Annotations;

namespace Core.Container.Extensions
{
    public static class ExceptionExtensions
    {
        [CanBeNull]
        public static EmptyRegistrationException GetEmptyRegistrationException(this RuntimeContainerException runtimeContainerException)
        {
            var current = (System.Exception) runtimeContainerException;
            while (current != null && current is EmptyRegistrationException == false)
            {
                current = current.InnerException;
            }

            return (EmptyRegistrationException) current;
        }
    }
}
