/*
 * Thrown when an instance's creation re-enters creation of that same instance.
 */
using Core.Container.Registration;

namespace Core.Container.Storage
{
	public class CircularDependencyException : RuntimeContainerException
	{
		public CircularDependencyException(string message) : base(message)
		{
		}
	}
}
