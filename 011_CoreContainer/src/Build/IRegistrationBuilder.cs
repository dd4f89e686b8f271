using System;

namespace Core.Container.Build
{
	/// <summary>
	/// Names the services one registration serves; each call adds one and returns the same builder.
	/// </summary>
	public interface IRegistrationBuilder
	{
		IRegistrationBuilder As<TService>();

		/// <summary>
		/// For generic registrations, the open generic service type, such as typeof(IRepo&lt;&gt;).
		/// </summary>
		IRegistrationBuilder As(Type serviceType);

		/// <summary>
		/// Serves the implementation type itself; for an instance, the instance's own type.
		/// </summary>
		IRegistrationBuilder AsSelf();
	}
}
