using System;
using System.Collections.Generic;
using Core.Container.Registration;
using Core.Container.Registration.ServiceSource;

namespace Core.Container.Build
{
	/// <summary>
	/// The sources of one service type, filled without locking while registrations are made;
	/// once in a registry it is used only through its <see cref="ThreadSafeComponentRegistration"/>.
	/// </summary>
	public class SingleThreadComponentRegistration : IDisposable
	{
		public SingleThreadComponentRegistration(Type serviceType)
		{
			ServiceType = serviceType;
		}

		public Type ServiceType { get; }

		/// <summary>
		/// The source a single resolve uses: the one added last.
		/// </summary>
		public IServiceSource LastServiceSource { get; private set; }

		/// <summary>
		/// All sources in the order added, or null while there is at most one, so a service with a
		/// single registration needs no list.
		/// </summary>
		public List<IServiceSource> ServiceSourceList { get; private set; }

		public ThreadSafeComponentRegistration ThreadSafeComponentRegistration { get; private set; }

		public void Add(IServiceSource serviceSource)
		{
			if (LastServiceSource != null)
			{
				ServiceSourceList ??= new List<IServiceSource> { LastServiceSource };
				ServiceSourceList.Add(serviceSource);
			}

			LastServiceSource = serviceSource;
		}

		public void EnsureThreadSafeComponentRegistrationCreated()
		{
			ThreadSafeComponentRegistration ??= new ThreadSafeComponentRegistration(this);
		}

		public void Dispose()
		{
			ThreadSafeComponentRegistration?.Dispose();
		}
	}
}
