using System;

namespace Core.Container.Build
{
	/// <summary>
	/// Hands each service named to the action given by the container builder.
	/// </summary>
	public class RegistrationBuilder : IRegistrationBuilder
	{
		private readonly Type _implementationType;
		private readonly Action<Type> _addService;

		public RegistrationBuilder(Type implementationType, Action<Type> addService)
		{
			_implementationType = implementationType;
			_addService = addService;
		}

		public IRegistrationBuilder As<TService>()
		{
			return As(typeof(TService));
		}

		public IRegistrationBuilder As(Type serviceType)
		{
			_addService(serviceType);
			return this;
		}

		public IRegistrationBuilder AsSelf()
		{
			return As(_implementationType);
		}
	}
}
