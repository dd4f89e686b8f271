/*
 * A container error that carries only a message, with no inner exception.
 */
namespace Core.Container.Registration;

public class ResolutionException : RuntimeContainerException
{
    public ResolutionException(string message) : base(message)
    {
    }
}
