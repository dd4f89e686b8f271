using System;
using Core.Container.Build;
using Core.Container.EventArgs;

namespace Core.Container
{
	/// <summary>
	/// The root lifetime scope built by <see cref="ContainerBuilder"/>.
	/// </summary>
	public interface IContainer : ILifetimeScope
	{
		/// <summary>
		/// Adds registrations to the built container.
		/// </summary>
		void Update(Action<IContainerBuilder> updateAction);

		event Action<WillCreateInstanceEventArgs> WillCreateInstance;

		event Action<Type> DidCreateInstance;
	}
}
