/*
 * Common base type for the container's exceptions in this namespace; each of the three
 * constructors only forwards to System.Exception.
 */
namespace Core.Container.Registration;

using System;

public class RuntimeContainerException : Exception
{
    public RuntimeContainerException()
    {
    }

    public RuntimeContainerException(string message) : base(message)
    {
    }

    public RuntimeContainerException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
